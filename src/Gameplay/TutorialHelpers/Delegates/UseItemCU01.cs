namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class UseItemCU01 : TutorialDelegate
	{
	}
}
