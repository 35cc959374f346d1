namespace MM6.Gameplay
{
	public class LocationMusicData
	{
	}
}
