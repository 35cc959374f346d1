/*
 * Tutorial step for a hidden-object scene: it permits and points at the enabled silhouette item of
 * the location's HO plugin. It finishes once that stone is disabled.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class AromaLampHO : TutorialDelegate
	{
		Stone enabledStone;

		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);

			enabledStone = null;
			// If several items are enabled, the last one wins. If none is enabled, enabledStone
			// stays null and reading its Id throws.
			foreach (var item in location.GetHOPlugin().SilhouetteItems)
			{
				if (location[item].Enabled)
				{
					enabledStone = location[item];
				}
			}
			location.AllowStonesByTutorial(new Stone[] {
				enabledStone,
			});
			dialog.Highlight(
				The.GameScreen.HUD.Bar.ObjectsTab.GetSilhouetteSlot(enabledStone.Id)
				._TutorialArrowPoint.It);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			switch (stateIndex)
			{
				case 0:
					// Relies on Run having set enabledStone first.
					if (!enabledStone.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
