namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class InteractWithObjectsCU : TutorialDelegate
	{
	}
}
