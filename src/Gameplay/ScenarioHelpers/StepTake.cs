/*
 * A step of taking one tool, identified by the tool id within the step's location.
 */
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.ScenarioHelpers
{
	[ProtoContract(SkipConstructor = true)]
	public class StepTake : Step
	{
		[ProtoMember(101)]
		public readonly string ToolId;

		public StepTake(Location location, Tool tool) : base(location)
		{
			ToolId = tool.Id;
		}

		public StepTake(string locationId, string toolId) : base(locationId)
		{
			ToolId = toolId;
		}

		public override string ToString()
		{
			return string.Format("{1}: Take [{0}]", ToolId, LocationId);
		}

		public override string Code()
		{
			return string.Format("Steps.Add(new StepTake({0}.Ids.Id, {0}.Ids.{1}));", LocationId, ToolId);
		}

		public override List<Stone> GetStonesToHighlight()
		{
			// The tool is looked up in the step's own location, not in the warehouse.
			return new List<Stone>() { The.Game.Locations[LocationId][ToolId] };
		}
		
		public override bool IsSame(Step step)
		{
			if (base.IsSame(step)) {
				var s = (StepTake)step;
				// The base has already checked the type and the location, so only the tool ids
				// remain to compare.
				return ToolId == s.ToolId;
			}
			return false;
		}

		public override bool IsPossible()
		{
			var location = The.Game.Locations[LocationId];
			var stone = location[ToolId];
			// The step is possible while the tool's stone is enabled; whether the tool is taken is
			// not checked here.
			return stone.Enabled;
		}
	}
}
