/*
 * Two-stage combine tutorial in a Combine_Lamp location. UseEverythingArea is the only permitted
 * stone and the lock ring is locked. Highlights are built once the HUD bar stops visibly and
 * rebuilt after each stage, from the tools the inventory holds at that moment. It completes at
 * step 2, after both matches and flower are used.
 */
using Lime;
using System;
using System.Collections.Generic;
using Kumquat;
using MM6.Locations;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class CombineTwo : TutorialDelegate
	{
		bool isBarOnTop = false;

		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var useEverythingArea = location["UseEverythingArea"];
			location.AllowStonesByTutorial(new Stone[] {
				useEverythingArea,
			});

			The.GameScreen.HUD.LockRing.IsLocked = true;
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var useEverythingArea = location["UseEverythingArea"];
			// The cast requires a Combine_Lamp location, or it throws.
			var combineLocation = (Combine_Lamp)location;

			if (!isBarOnTop
				&& The.GameScreen.HUD.Bar.IsStopped
				&& The.GameScreen.HUD.Bar.CurrentPosition != Shell.GameScreenHelpers.Bar.Position.Hidden)
			{
				isBarOnTop = true;
				Rehighlight(dialog);
			}

			switch (stateIndex)
			{
				case 0:
					// Step 0 advances only when exactly one of the two tools has been used. For
					// example, matches used first gives step 1, and using the flower next gives
					// step 2. Both flags turning true between two checks matches neither branch.
					if (combineLocation.IsMatchesUsed && !combineLocation.IsFlowerUsed)
					{
						stateIndex = 1;
						Rehighlight(dialog);
					}
					if (!combineLocation.IsMatchesUsed && combineLocation.IsFlowerUsed)
					{
						stateIndex = 1;
						Rehighlight(dialog);
					}
					break;
				case 1:
					// Step 1 needs both flags set; reaching 2 makes CheckCompletion return true.
					if (combineLocation.IsMatchesUsed && combineLocation.IsFlowerUsed)
					{
						stateIndex = 2;
					}
					break;
			}

			return stateIndex == 2;
		}

		/// <summary>
		/// Always includes UseEverythingArea, and adds the Flower and Matches slots only for tools
		/// still listed in the inventory.
		/// </summary>
		void Rehighlight(Shell.TutorialScene dialog)
		{
			var useEverythingArea = location["UseEverythingArea"];
			var widgets = new List<Widget>();
			widgets.Add(useEverythingArea);

			if (The.Game.Inventory.ToolNames.Contains("Flower"))
			{
				widgets.Add(The.GameScreen.HUD.Bar.InventoryTab.GetGroupSlot("Flower").SlotPrototype.It);
			}

			if (The.Game.Inventory.ToolNames.Contains("Matches"))
			{
				widgets.Add(The.GameScreen.HUD.Bar.InventoryTab.GetGroupSlot("Matches").SlotPrototype.It);
			}

			dialog.Highlight(
				widgets.ToArray()
			);
		}
	}
}
