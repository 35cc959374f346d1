/*
 * Starts pickup animations. TakeTool and TakeItem fire StateRefreshed and then queue a coroutine
 * on the current location's workflow, which flies the object with FlightAnimations. Only the tool
 * path reserves an inventory slot before the flight and adds the tool's id to the inventory after
 * it finishes.
 */
using System.Collections.Generic;
using Lime;
using Sugar;
using Kumquat;
using MM6.Scenes;

namespace MM6.Gameplay
{
	public class Visualizer
	{
		public FlightAnimations FlightAnimations = new FlightAnimations();

		public System.Action StateRefreshed;

		public void SetScreenFrame(GameScreen.FlightAnimations flightAnimationsFrame)
		{
			FlightAnimations.SetScreenFrame(flightAnimationsFrame.It);
		}

		public void TakeTool(Tool tool)
		{
			StateRefreshed.SafeInvoke();
			The.Game.CurrentLocation.Workflow.Add(TakeToolTask(tool));
		}

		public void TakeItem(Item item)
		{
			StateRefreshed.SafeInvoke();
			The.Game.CurrentLocation.Workflow.Add(TakeItemTask(item));
		}

		private IEnumerator<object> TakeToolTask(Tool tool)
		{
			The.GameScreen.HUD.Bar.InventoryTab.PrepareSlotFor(tool);
			yield return FlightAnimations.FlyItemTask(tool, "Tool");
			The.Game.Inventory.Add(tool.Id);
		}

		private IEnumerator<object> TakeItemTask(Item item)
		{
			yield return FlightAnimations.FlyItemTask(item, "Item");
		}
	}
}
