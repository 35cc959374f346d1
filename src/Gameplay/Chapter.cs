/*
 * Defines the story chapters and a list of voiceover lines. Chapter is marked for protobuf-net so
 * its value can be serialized, with None ahead of A, B and C. Voiceover names each line by a scene
 * code and, for some, the speaker, but has no serialization attributes.
 */
namespace MM6.Gameplay
{
	[ProtoBuf.ProtoContract]
	public enum Chapter
	{
		[ProtoBuf.ProtoEnum]
		None,
		[ProtoBuf.ProtoEnum]
		A,
		[ProtoBuf.ProtoEnum]
		B,
		[ProtoBuf.ProtoEnum]
		C
	}
	/// <summary>
	/// Member numbers follow declaration order, not scene prefix; for example
	/// B04_Player_StopRightThere comes after B19_Player_ItSeemsTheEnchantedSoldier.
	/// </summary>
	public enum Voiceover
	{
		A01_Player_TheWindBlewTheDoor,
		A01_Player_MyDearPetIsBack,
		A02_Player_WhoIsThisManInAMask,
		A02_Player_ThankYouSweetChild,
		A04_Player_MyOldAtticIsAFitting,
		B01_Player_ItSeemsThereAreALotOfTraps,
		B01_Player_OhThisVaneIsLooseNow,
		B01_Player_TheSafePathToTheHouse,
		B04_Player_IllDoItPoorSoul,
		B04_Player_TheConversationWentWell,
		B05_Player_WowWhatAWonderfulView,
		B14_Player_IFearNothingWhenIFeel,
		B19b_Player_HmmmTheEnchantedSoldier,
		B19_Player_ItSeemsTheEnchantedSoldier,
		B04_Player_StopRightThere,
		B14_Soldier_ThisRidiculousWoodenStuff,
		B14_Soldier_EnterThereIsNothingToFear,
		A02_IAmMaryCharlesDickens,
		A03_TheVillainIsEscaping,
		A03_WeKnowTheRightPlace,
		B01_HeDefinitelyDoesntLikeMe,
		A03_YouVeGotToFindTheseThree,
		B14_AStatueOfSantaClaus,
		B14_AnAncientSpanishSoldier,
		B14_YeahChristmasCameEarly,
		B17_TheWritersHaveLeftForSleepy,
		B01_ICantStepOnTheLawn,
		B03_ThereIsALanternLits,
		B05a_TheRotatingBladeIsTooDangerous
	}
}
