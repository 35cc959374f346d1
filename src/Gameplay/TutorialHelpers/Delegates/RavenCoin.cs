/*
 * Tutorial step that permits no stones and highlights nothing. It completes on a mouse press once
 * the dialog has stopped.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class RavenCoin : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Stone[] {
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
