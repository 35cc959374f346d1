/*
 * Tutorial step that permits no stones and highlights nothing. It completes on the first mouse
 * press after the dialog has stopped animating.
 */
using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class HO : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
			});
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
