/*
 * Tutorial step that permits and highlights only the ExitToHOS stone. It completes when the
 * location's current exit is that same stone object.
 */
using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class EnterHO : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var toHOExitStone = location["ExitToHOS"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				toHOExitStone
			});
			dialog.Highlight(
				toHOExitStone
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var toHOExitStone = location["ExitToHOS"];
			switch (stateIndex)
			{
				case 0:
					if (location.CurrentExit == toHOExitStone)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
