namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class GetCloserLook : TutorialDelegate
	{
	}
}
