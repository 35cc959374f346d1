using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Leave the closeup with the back button; only the closeup's exit is allowed and the step is
	/// done when the player takes it.
	/// </summary>
	public class UseItemCU03 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var exit = location["Exit"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				exit
			});
			dialog.Highlight(
				The.GameScreen.GetBackButton());
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var exit = location["Exit"];
			switch (stateIndex)
			{
				case 0:
					if (location.CurrentExit == exit)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
