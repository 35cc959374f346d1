/*
 * Tutorial step that permits no stones and highlights the puzzle reset button. It completes on a
 * mouse press once the dialog has stopped.
 */
using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class PuzzleReset : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
			});
			dialog.Highlight(
				The.GameScreen.HUD.LockRing.GetPuzzleResetButton()
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			switch (stateIndex)
			{
				case 0:
					if (dialog.IsStopped && Input.WasMousePressed())
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
