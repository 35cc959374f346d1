using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay.ScenarioHelpers;
using MM6.ExtendedWidgets;

namespace MM6.Gameplay.LocationPlugins
{
	/// <summary>
	/// Shows the hint for a scenario step: in the step's location its stones and the inventory
	/// tools it needs, elsewhere the exit on the way to that location.
	/// </summary>
	[ProtoContract]
	public class ScenarioPlugin : Plugin
	{
		public void HighlightStep(Step step)
		{
			var hintHighlight = Location.GetPlugin<HintHighlightPlugin>();
			hintHighlight.ClearHighlights();
			if (step.LocationId == Location.Id) {
				var stones = step.GetStonesToHighlight();
				if (stones != null) {
					foreach (var stone in stones) {
						hintHighlight.PutHighlightTo(stone);
					}
				}
				var toolIds = step.GetToolIdsToHighlight();
				if (toolIds != null) {
					foreach (var toolId in toolIds) {
						HighlightInventoryTool(toolId);
					}
				}
			} else {
				var route = The.Router.Route(Location.Id, step.LocationId);
				if (route != null && route.Count > 0) {
					var exitArea = Location.TryFindExitArea(route[0]);
					if (exitArea != null) {
						hintHighlight.PutHighlightTo(exitArea);
					}
				}
			}
		}

		/// <summary>
		/// The circle on the inventory slot goes when the tool is clicked or by itself.
		/// </summary>
		void HighlightInventoryTool(string toolId)
		{
			if (toolId == null || !The.Game.Inventory.ToolNames.Contains(toolId)) {
				return;
			}
			var tool = The.Warehouse[toolId];
			var inventoryTab = The.GameScreen.HUD.Bar.InventoryTab;
			var slot = inventoryTab.GetGroupSlot(tool.GroupId);
			if (slot != null) {
				inventoryTab.ScrollInventoryTo(tool);
				HighlightEffect highlight;
				slot.PutHintHighlight(out highlight);
				Location.inventoryToolHighlights.Add(new InventoryToolHighlight {
					highlight = highlight,
					tool = tool
				});
			}
		}
	}
}
