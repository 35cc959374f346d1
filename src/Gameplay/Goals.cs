namespace MM6.Gameplay
{
	public class Goals
	{
	}
}
