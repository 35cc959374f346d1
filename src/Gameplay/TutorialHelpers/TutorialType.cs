/*
 * Enumerates the tutorial prompts the game can raise. A TutorialDelegateType attribute ties each
 * member to the class of the same name in Delegates, and ProtoEnum marks it for protobuf-net
 * serialization. Code that reads the attribute can map a tutorial value to its handler type, so
 * this enum and the Delegates classes must change together. Members carry no explicit values, so
 * each serialized number is the member's declaration position.
 */
namespace MM6.Gameplay.TutorialHelpers
{
	[ProtoBuf.ProtoContract]
	public enum TutorialType
	{
		/// <summary>
		/// InteractWithObjects is first, value zero, so a default TutorialType reads as this
		/// tutorial.
		/// </summary>
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.InteractWithObjects))]
		[ProtoBuf.ProtoEnum]
		InteractWithObjects,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.ClickToEnterMansion))]
		[ProtoBuf.ProtoEnum]
		ClickToEnterMansion,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.GetCloserLook))]
		[ProtoBuf.ProtoEnum]
		GetCloserLook,
		/// <summary>
		/// The CU variant names its own delegate class, separate from InteractWithObjects.
		/// </summary>
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.InteractWithObjectsCU))]
		[ProtoBuf.ProtoEnum]
		InteractWithObjectsCU,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.UseItem))]
		[ProtoBuf.ProtoEnum]
		UseItem,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.Raven))]
		[ProtoBuf.ProtoEnum]
		Raven,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.Hint))]
		[ProtoBuf.ProtoEnum]
		Hint,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.Clover))]
		[ProtoBuf.ProtoEnum]
		Clover,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.CharTalk))]
		[ProtoBuf.ProtoEnum]
		CharTalk,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.EnvInteract))]
		[ProtoBuf.ProtoEnum]
		EnvInteract,
		/// <summary>
		/// UseItemCU01 through UseItemCU05 are five separate members, each bound to its own
		/// delegate class rather than sharing UseItem's.
		/// </summary>
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.UseItemCU01))]
		[ProtoBuf.ProtoEnum]
		UseItemCU01,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.UseItemCU02))]
		[ProtoBuf.ProtoEnum]
		UseItemCU02,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.UseItemCU03))]
		[ProtoBuf.ProtoEnum]
		UseItemCU03,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.UseItemCU04))]
		[ProtoBuf.ProtoEnum]
		UseItemCU04,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.UseItemCU05))]
		[ProtoBuf.ProtoEnum]
		UseItemCU05,
		/// <summary>
		/// EnterHO and HO are distinct members with distinct delegate classes.
		/// </summary>
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.EnterHO))]
		[ProtoBuf.ProtoEnum]
		EnterHO,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.HO))]
		[ProtoBuf.ProtoEnum]
		HO,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.BlueItem))]
		[ProtoBuf.ProtoEnum]
		BlueItem,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.GreenItem))]
		[ProtoBuf.ProtoEnum]
		GreenItem,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.AromaLampHO))]
		[ProtoBuf.ProtoEnum]
		AromaLampHO,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.RavenRoom))]
		[ProtoBuf.ProtoEnum]
		RavenRoom,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.GetCloserLookToTable))]
		[ProtoBuf.ProtoEnum]
		GetCloserLookToTable,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.TakeBookOnTable))]
		[ProtoBuf.ProtoEnum]
		TakeBookOnTable,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.CombineStart))]
		[ProtoBuf.ProtoEnum]
		CombineStart,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.CombineOne))]
		[ProtoBuf.ProtoEnum]
		CombineOne,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.CombineTwo))]
		[ProtoBuf.ProtoEnum]
		CombineTwo,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.Solve))]
		[ProtoBuf.ProtoEnum]
		Solve,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.IrvingSketchBook))]
		[ProtoBuf.ProtoEnum]
		IrvingSketchBook,
		/// <summary>
		/// InteractiveHO01 through InteractiveHO04 are four numbered steps, each with its own
		/// delegate.
		/// </summary>
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.InteractiveHO01))]
		[ProtoBuf.ProtoEnum]
		InteractiveHO01,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.InteractiveHO02))]
		[ProtoBuf.ProtoEnum]
		InteractiveHO02,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.InteractiveHO03))]
		[ProtoBuf.ProtoEnum]
		InteractiveHO03,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.InteractiveHO04))]
		[ProtoBuf.ProtoEnum]
		InteractiveHO04,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.Journal))]
		[ProtoBuf.ProtoEnum]
		Journal,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.PuzzleInfo))]
		[ProtoBuf.ProtoEnum]
		PuzzleInfo,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.PuzzleReset))]
		[ProtoBuf.ProtoEnum]
		PuzzleReset,
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.NewGoal))]
		[ProtoBuf.ProtoEnum]
		NewGoal,
		/// <summary>
		/// RavenCoin is last; appending after it keeps earlier numbers unchanged, while inserting a
		/// member anywhere before it shifts every later serialized value.
		/// </summary>
		[TutorialHelpers.TutorialDelegateType(typeof(Delegates.RavenCoin))]
		[ProtoBuf.ProtoEnum]
		RavenCoin
	}
}
