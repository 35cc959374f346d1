/*
 * A step of finishing a location's puzzle, matched by location alone, with nothing to highlight.
 */
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Gameplay.ScenarioHelpers
{
	[ProtoContract(SkipConstructor = true)]
	public class StepCompletePuzzle : Step
	{
		public StepCompletePuzzle(Location location) : base(location)
		{
		}

		public StepCompletePuzzle(string locationId) : base(locationId)
		{
		}

		public override string ToString()
		{
			return string.Format("{0}: Complete puzzle", LocationId);
		}

		public override string Code()
		{
			// For location Hall this emits Steps.Add(new StepCompletePuzzle(Hall.Ids.Id));.
			return string.Format("Steps.Add(new StepCompletePuzzle({0}.Ids.Id));", LocationId);
		}

		public override List<Stone> GetStonesToHighlight()
		{
			return null;
		}
		
		public override bool IsSame(Step step)
		{
			if (base.IsSame(step)) {
				return true;
			}
			return false;
		}
		
		public override bool IsPossible()
		{
			var location = The.Game.Locations[LocationId];
			var puzzlePlugin = location.GetPlugin<PuzzlePlugin>();
			// The step is possible only while the location's PuzzlePlugin reports IsActiveAtMap,
			// which is read fresh on each call.
			return puzzlePlugin.IsActiveAtMap;
		}
	}
}
