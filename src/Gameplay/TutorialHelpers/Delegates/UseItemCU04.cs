namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class UseItemCU04 : TutorialDelegate
	{
	}
}
