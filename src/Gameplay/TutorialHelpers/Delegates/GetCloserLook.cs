using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Allows only the window closeup exit, where the bird seed lies; done when the player takes
	/// that exit.
	/// </summary>
	public class GetCloserLook : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var toWindowCUExitStone = location["ExitToWindowCU"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				toWindowCUExitStone
			});
			dialog.Highlight(
				toWindowCUExitStone
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var toWindowCUExitStone = location["ExitToWindowCU"];
			switch (stateIndex)
			{
				case 0:
					if (location.CurrentExit == toWindowCUExitStone)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
