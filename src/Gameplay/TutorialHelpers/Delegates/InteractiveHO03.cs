/*
 * Tutorial step that permits and highlights only TakeCorkscrewArea and completes when that stone
 * becomes disabled.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class InteractiveHO03 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var takeCorkscrew = location["TakeCorkscrewArea"];
			location.AllowStonesByTutorial(new Stone[] {
				takeCorkscrew,
			});
			dialog.Highlight(
				takeCorkscrew);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var takeCorkscrew = location["TakeCorkscrewArea"];
			switch (stateIndex)
			{
				case 0:
					if (!takeCorkscrew.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
