namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class UseItemCU02 : TutorialDelegate
	{
	}
}
