/*
 * Tutorial step that permits no stones and highlights the back button. It completes on a mouse
 * press after the dialog stops.
 */
using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class InteractiveHO01 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
			});
			dialog.Highlight(
				The.GameScreen.GetBackButton());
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
