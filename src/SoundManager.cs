namespace MM6
{
	public class SoundManager
	{
	}
}
