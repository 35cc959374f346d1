namespace MM6.Gameplay.TutorialHelpers
{
	public class TutorialData
	{
	}
}
