using Lime;
using System.Collections.Generic;
using Kumquat;
using MM6.Locations;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Use the wrench from the inventory on the broken ladder; only the ladder is allowed and the
	/// step is done once the ladder is fixed, which takes two uses.
	/// </summary>
	public class UseItemCU05 : TutorialDelegate
	{
		bool isBarOnTop = false;

		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var fixLadderArea = location["FixLadderArea"];
			location.AllowStonesByTutorial(new Stone[] {
				fixLadderArea
			});
			dialog.Highlight(
				fixLadderArea
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var fixLadderArea = location["FixLadderArea"];
			var ladderLocation = (A02c_Foyer_Ladder_CU)location;

			// The wrench slot is highlighted once the bar has stopped visibly, so its position is
			// final.
			if (!isBarOnTop
				&& The.GameScreen.HUD.Bar.IsStopped
				&& The.GameScreen.HUD.Bar.CurrentPosition != Shell.GameScreenHelpers.Bar.Position.Hidden)
			{
				isBarOnTop = true;
				var widgets = new List<Widget>();
				widgets.Add(fixLadderArea);
				if (The.Game.Inventory.ToolNames.Contains("Wrench"))
				{
					widgets.Add(The.GameScreen.HUD.Bar.InventoryTab.GetGroupSlot(The.Warehouse["Wrench"].GroupId).SlotPrototype.It);
				}
				dialog.Highlight(
					widgets.ToArray()
				);
			}

			switch (stateIndex)
			{
				case 0:
					if (ladderLocation.IsComplete)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
