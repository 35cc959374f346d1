namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class UseItemCU03 : TutorialDelegate
	{
	}
}
