/*
 * Base of the scenario steps, each tied to a location id; subclasses add ids, source text,
 * highlight targets and a possibility check.
 */
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Gameplay.ScenarioHelpers
{
	/// <summary>
	/// Subtype tags 11 to 15 must stay fixed for saved data; subclasses number their own members
	/// from 101 upward.
	/// </summary>
	[ProtoInclude(12, typeof(StepCompleteHO))]
	[ProtoInclude(13, typeof(StepCompletePuzzle))]
	[ProtoInclude(14, typeof(StepTake))]
	[ProtoInclude(15, typeof(StepUse))]
	[ProtoInclude(11, typeof(StepClick))]
	[ProtoContract(SkipConstructor = true)]
	public class Step
	{
		[ProtoMember(2)]
		public bool IsComplete { get; private set; }

		[ProtoMember(1)]
		public bool IsTemporary = false;

		[ProtoMember(3)]
		public readonly string LocationId;

		public Step(string locationId)
		{
			LocationId = locationId;
		}

		public Step(Location location)
		{
			LocationId = location.Id;
		}

		public override string ToString()
		{
			return "Abstact step.";
		}
		
		public virtual bool IsSame(Step step)
		{
			return step != null && GetType() == step.GetType() && LocationId == step.LocationId;
		}

		public virtual string Code()
		{
			return "";
		}

		public virtual List<Stone> GetStonesToHighlight()
		{
			return null;
		}

		public virtual List<string> GetToolIdsToHighlight()
		{
			return null;
		}

		public void Complete()
		{
			IsComplete = true;
		}

		public virtual bool IsPossible()
		{
			return true;
		}
	}
}
