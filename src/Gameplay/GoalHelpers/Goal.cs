/*
 * Lists the player's story goals in order, pairing each through GoalDescription with its display
 * text and marking it for protobuf-net serialization.
 */
namespace MM6.Gameplay.GoalHelpers
{
	[ProtoBuf.ProtoContract]
	public enum Goal
	{
		/// <summary>
		/// Bracket prefixes run from [2] to [8] in member order, one step per goal.
		/// </summary>
		[GoalDescription("[2]Return to my house.")]
		[ProtoBuf.ProtoEnum]
		ReturnToMyHouse,
		[GoalDescription("[3]Get access to my study.")]
		[ProtoBuf.ProtoEnum]
		GetAccessToStudy,
		[GoalDescription("[4]Find a way to the backyard.")]
		[ProtoBuf.ProtoEnum]
		FindAWayToTheBackyard,
		[GoalDescription("[5]Find out what is under the tarp.")]
		[ProtoBuf.ProtoEnum]
		FindOutWhatIsUnderTheTarp,
		[GoalDescription("[6]Get inside the mansion to find out Washington Irving\'s destination")]
		[ProtoBuf.ProtoEnum]
		GetInsideTheMansion,
		[GoalDescription("[7]Investigate Irving\'s destination.")]
		[ProtoBuf.ProtoEnum]
		InvestigateIrvingDestination,
		[GoalDescription("[8]Sail to Sleepy Hollow.")]
		[ProtoBuf.ProtoEnum]
		SailToSleepyHollow
	}
}
