using Lime;
using System.Collections.Generic;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Use the bird seed from the inventory on the raven on the roof; done once that area is
	/// disabled after the use.
	/// </summary>
	public class UseItem : TutorialDelegate
	{
		bool isBarOnTop = false;

		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var ravenOnRoof = location["RavenOnRoofArea"];
			location.AllowStonesByTutorial(new Stone[] {
				ravenOnRoof
			});
			dialog.Highlight(
				ravenOnRoof
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var ravenOnRoof = location["RavenOnRoofArea"];

			// The seed slot is highlighted once the bar has stopped visibly, so its position is
			// final.
			if (!isBarOnTop
				&& The.GameScreen.HUD.Bar.IsStopped
				&& The.GameScreen.HUD.Bar.CurrentPosition != Shell.GameScreenHelpers.Bar.Position.Hidden)
			{
				isBarOnTop = true;
				var widgets = new List<Widget>();
				widgets.Add(ravenOnRoof);
				if (The.Game.Inventory.ToolNames.Contains("BirdSeed"))
				{
					widgets.Add(The.GameScreen.HUD.Bar.InventoryTab.GetGroupSlot(The.Warehouse["BirdSeed"].GroupId).SlotPrototype.It);
				}
				dialog.Highlight(
					widgets.ToArray()
				);
			}

			switch (stateIndex)
			{
				case 0:
					if (!ravenOnRoof.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
