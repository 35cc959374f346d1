/*
 * Tutorial step that permits and highlights only the ExitToTableCU stone. It completes when the
 * location's current exit is that stone, compared by reference.
 */
using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class GetCloserLookToTable : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var toTableCUExitStone = location["ExitToTableCU"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				toTableCUExitStone
			});
			dialog.Highlight(
				toTableCUExitStone
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var toTableCUExitStone = location["ExitToTableCU"];
			switch (stateIndex)
			{
				case 0:
					if (location.CurrentExit == toTableCUExitStone)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
