/*
 * A step of finishing a location's hidden-object scene; it carries no ids beyond the location, is
 * always possible and has no stones to highlight.
 */
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.ScenarioHelpers
{
	[ProtoContract(SkipConstructor = true)]
	public class StepCompleteHO : Step
	{
		public StepCompleteHO(Location location) : base(location)
		{
		}

		public StepCompleteHO(string locationId) : base(locationId)
		{
		}

		public override string ToString()
		{
			return string.Format("{0}: Complete HO", LocationId);
		}

		public override string Code()
		{
			return string.Format("Steps.Add(new StepCompleteHO({0}.Ids.Id));", LocationId);
		}

		public override List<Stone> GetStonesToHighlight()
		{
			return null;
		}
		
		public override bool IsSame(Step step)
		{
			// Two such steps match when their location ids match.
			if (base.IsSame(step)) {
				return true;
			}
			return false;
		}
		
		public override bool IsPossible()
		{
			return true;
		}
	}
}
