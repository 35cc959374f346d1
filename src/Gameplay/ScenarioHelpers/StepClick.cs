/*
 * A step of clicking one area; it compares, prints, emits source and checks whether it is
 * possible, all by area id.
 */
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.ScenarioHelpers
{
	[ProtoContract(SkipConstructor = true)]
	public class StepClick : Step
	{
		[ProtoMember(101)]
		public readonly string AreaId;

		public StepClick(Location location, Area area) : base(location)
		{
			AreaId = area.Id;
		}

		public StepClick(string locationId, string areaId) : base(locationId)
		{
			AreaId = areaId;
		}

		public override string ToString()
		{
			// For example, location Hall and area Door give "Hall: Click [Door]".
			return string.Format("{1}: Click [{0}]", AreaId, LocationId);
		}

		public override string Code()
		{
			// The same ids give Steps.Add(new StepClick(Hall.Ids.Id, Hall.Ids.Door)); so both ids
			// end up as identifiers in the emitted source.
			return string.Format("Steps.Add(new StepClick({0}.Ids.Id, {0}.Ids.{1}));", LocationId, AreaId);
		}

		public override List<Stone> GetStonesToHighlight()
		{
			return new List<Stone>() { The.Game.Locations[LocationId][AreaId] };
		}

		public override bool IsSame(Step step)
		{
			if (base.IsSame(step)) {
				// The cast holds because the base check has already matched the exact type.
				var s = (StepClick)step;
				return AreaId == s.AreaId;
			}
			return false;
		}

		public override bool IsPossible()
		{
			var location = The.Game.Locations[LocationId];
			var stone = location[AreaId];
			return stone.Enabled;
		}
	}
}
