using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Points at the solve button, which skips a puzzle; a click after the dialog has stopped ends
	/// it.
	/// </summary>
	public class Solve : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
			});
			dialog.Highlight(
				The.GameScreen.HUD.HintControl.GetBtnSolveWidget()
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
