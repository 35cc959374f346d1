/*
 * First combine tutorial step: it permits no stones and locks the lock ring. Once the HUD bar
 * stops in a visible position, it highlights the AromaLamp inventory slot. It completes when
 * AromaLamp is no longer among the inventory tools.
 */
using Lime;
using System;
using Kumquat;
using MM6.Locations;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class CombineStart : TutorialDelegate
	{
		bool isBarOnTop = false;

		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Stone[] {
			});

			The.GameScreen.HUD.LockRing.IsLocked = true;
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			if (!isBarOnTop
				&& The.GameScreen.HUD.Bar.IsStopped
				&& The.GameScreen.HUD.Bar.CurrentPosition != Shell.GameScreenHelpers.Bar.Position.Hidden)
			{
				isBarOnTop = true;
				// Done only once, guarded by isBarOnTop.
				dialog.Highlight(The.GameScreen.HUD.Bar.InventoryTab.GetGroupSlot("AromaLamp").SlotPrototype.It);
			}

			switch (stateIndex)
			{
				case 0:
					if (!The.Game.Inventory.ToolNames.Contains("AromaLamp"))
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
