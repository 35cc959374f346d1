/*
 * Tutorial step that permits and highlights only UseCorkscrewArea and completes when that stone
 * becomes disabled.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class InteractiveHO04 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var useCorkscrew = location["UseCorkscrewArea"];
			location.AllowStonesByTutorial(new Stone[] {
				useCorkscrew
			});
			dialog.Highlight(
				useCorkscrew);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var useCorkscrew = location["UseCorkscrewArea"];
			switch (stateIndex)
			{
				case 0:
					if (!useCorkscrew.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
