namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class InteractWithObjects : TutorialDelegate
	{
	}
}
