/*
 * Tutorial step that permits and highlights only PullGarretArea and completes when that stone
 * becomes disabled.
 */
using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class EnvInteract : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var garretPull = location["PullGarretArea"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				garretPull
			});
			dialog.Highlight(
				garretPull
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var garretPull = location["PullGarretArea"];
			switch (stateIndex)
			{
				case 0:
					if (!garretPull.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
