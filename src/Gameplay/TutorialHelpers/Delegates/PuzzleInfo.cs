/*
 * Tutorial step that permits no stones and highlights the puzzle info and reset buttons together.
 * It completes on a mouse press after the dialog stops.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class PuzzleInfo : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Stone[] {
			});
			dialog.Highlight(
				The.GameScreen.HUD.LockRing.GetPuzzleInfoButton(),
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
