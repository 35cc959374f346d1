/*
 * Combine tutorial step: it locks the lock ring and permits only UseEverythingArea. Highlighting
 * waits until the HUD bar has stopped in a visible position, and isBarOnTop makes that happen
 * once. The step completes when the Combine_Lamp location reports the flower used.
 */
using Lime;
using System;
using System.Collections.Generic;
using Kumquat;
using MM6.Locations;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class CombineOne : TutorialDelegate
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
			// The cast requires this step to run in a Combine_Lamp location, or it throws.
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
					if (combineLocation.IsFlowerUsed)
					{
						stateIndex = 1;
					}
					break;
			}

			return stateIndex == 1;
		}

		void Rehighlight(Shell.TutorialScene dialog)
		{
			var useEverythingArea = location["UseEverythingArea"];
			var widgets = new List<Widget>();
			widgets.Add(useEverythingArea);

			// The Flower slot is highlighted only while the inventory still lists Flower among its
			// tools.
			if (The.Game.Inventory.ToolNames.Contains("Flower"))
			{
				widgets.Add(The.GameScreen.HUD.Bar.InventoryTab.GetGroupSlot("Flower").SlotPrototype.It);
			}

			dialog.Highlight(
				widgets.ToArray()
			);
		}
	}
}
