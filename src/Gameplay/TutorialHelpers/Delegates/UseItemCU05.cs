namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class UseItemCU05 : TutorialDelegate
	{
	}
}
