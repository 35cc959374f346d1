/*
 * A step of using a tool on an area, where a null tool id stands for any tool the area accepts.
 * Ids resolve through the step's location, except in the emitted source, which names the tool's
 * home location found through the warehouse.
 */
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.ScenarioHelpers
{
	[ProtoContract(SkipConstructor = true)]
	public class StepUse : Step
	{
		[ProtoMember(101)]
		public readonly string AreaId;
		
		[ProtoMember(102)]
		public readonly string ToolId;

		public StepUse(Location location, Area area, Tool tool) : base(location)
		{
			AreaId = area.Id;
			ToolId = tool.Id;
		}

		public StepUse(string locationId, string areaId, string toolId) : base(locationId)
		{
			AreaId = areaId;
			ToolId = toolId;
		}

		public override string ToString()
		{
			// For example, tool Key, area Door and location Hall give "Hall: Use [Key] on [Door]",
			// and a null tool prints as "Use [ANY] ...".
			return string.Format("{2}: Use [{0}] on [{1}]", ToolId ?? "ANY", AreaId, LocationId);
		}

		public override string Code()
		{
			if (ToolId == null) {
				return string.Format("Steps.Add(new StepUse({0}.Ids.Id, {0}.Ids.{1}, null));", LocationId, AreaId);
			} else {
				var toolLocation = Utils.GetLocationOfTool(The.Warehouse[ToolId]);
				return string.Format("Steps.Add(new StepUse({0}.Ids.Id, {0}.Ids.{1}, {2}.Ids.{3}));", LocationId, AreaId, toolLocation, ToolId);
			}
		}

		public override List<string> GetToolIdsToHighlight()
		{
			var list = new List<string>();
			list.Add(GetRequiredToolId());
			return list;
		}
		
		public override List<Stone> GetStonesToHighlight()
		{
			var list = new List<Stone>();
			var area = The.Game.Locations[LocationId][AreaId] as Area;
			var tool = The.Game.Locations[LocationId][ToolId] as Tool;
			if (area != null) {
				list.Add(area);
			}
			// A tool is highlighted only while it is still in the scene, untaken and draggable.
			if (tool != null && !tool.IsTaken && tool.IsDraggable) {
				list.Add(tool);
			}
			return list;
		}

		public override bool IsSame(Step step)
		{
			if (base.IsSame(step)) {
				var s = (StepUse)step;
				var isSameArea = AreaId == s.AreaId;
				// A null tool id on this step matches any tool on the other step, but not the
				// reverse.
				var isSameTool = ToolId == null ? true : ToolId == s.ToolId;
				return isSameArea && isSameTool;
			}
			return false;
		}

		public override bool IsPossible()
		{
			var location = The.Game.Locations[LocationId];
			var stone = location[AreaId];
			var toolId = GetRequiredToolId();
			// The id Raven counts as available even when it is not in the inventory.
			var isToolAvailable = toolId != null && (The.Game.Inventory.ToolNames.Contains(toolId) || toolId == "Raven");
			return stone.Enabled && isToolAvailable;
		}

		private string GetRequiredToolId()
		{
			if (ToolId == null) {
				var area = The.Game.Locations[LocationId][AreaId] as Area;
				string toolId = null;
				// With no fixed tool, the last required tool found in the inventory wins; finding
				// none returns null, which makes IsPossible false.
				foreach (var id in area.RequiredTools) {
					if (The.Game.Inventory.ToolNames.Contains(id)) {
						toolId = id;
					}
				}
				return toolId;
			} else {
				return ToolId;
			}
		}
	}
}
