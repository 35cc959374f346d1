/*
 * Tutorial step that permits only FabricArea and highlights it together with the Feather item
 * slot. It completes when FabricArea becomes disabled.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class BlueItem : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var fabricArea = location["FabricArea"];
			location.AllowStonesByTutorial(new Stone[] {
				fabricArea,
			});
			dialog.Highlight(
				fabricArea,
				The.GameScreen.HUD.Bar.ObjectsTab.GetItemSlot("Feather"));
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			// The stone is looked up again by id, because Run keeps no field for it.
			var fabricArea = location["FabricArea"];

			switch (stateIndex)
			{
				case 0:
					if (!fabricArea.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
