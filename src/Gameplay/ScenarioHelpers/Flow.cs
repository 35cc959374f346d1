/*
 * Keeps an ordered list of scripted steps and finds the next one still open in it. CreateFlow
 * fills that list from a fixed sequence of StepClick, StepTake, StepUse, StepCompleteHO and
 * StepCompletePuzzle entries, each built from string arguments. FindFirstUncompleteStep walks the
 * same list front to back, reading each step's IsComplete, IsTemporary and IsSame, so a step's
 * position in the list decides when it counts as next. The list is marked for protobuf-net, so a
 * stored Flow carries its steps with it. A new Flow has an empty list, and the lookup returns null
 * until CreateFlow or deserialization fills it.
 */
#region Using Directives

using System.Collections.Generic;
using Lime;
using ProtoBuf;

#endregion

namespace MM6.Gameplay.ScenarioHelpers
{
	/// <summary>
	/// ProtoContract lets protobuf-net serialize Flow; Steps is the only member marked, so that
	/// list is everything a serialized Flow stores.
	/// </summary>
	[ProtoContract]
	public class Flow
	{
		/// <summary>
		/// Tag 1 is the wire key for Steps, and changing it stops existing serialized data from
		/// reading back into this field. The initializer gives every new Flow a non-null empty
		/// list, which both the Add calls in CreateFlow and the foreach in FindFirstUncompleteStep
		/// rely on.
		/// </summary>
		[ProtoMember(1)]
		public List<Step> Steps = new List<Step>();

		/// <summary>
		/// Appends without clearing Steps, so a second call leaves every entry in the list twice,
		/// and the lookup reaches the first copy of each before the second. The order of the Add
		/// calls is the order the lookup checks, so moving or inserting a line changes which step
		/// is reported as next.
		/// </summary>
		public void CreateFlow()
		{
			// With nothing complete and no madeStep, FindFirstUncompleteStep returns this entry.
			Steps.Add(new StepClick("A01_Study_Ext", "MailboxArea"));
			Steps.Add(new StepClick("A01_Study_Ext", "DiaryArea"));
			Steps.Add(new StepClick("A01_Study_Ext", "NoteArea"));
			Steps.Add(new StepClick("A01_Study_Ext", "NoteArea2"));

			// Player learns to use anything.
			Steps.Add(new StepClick("A01_Study_Ext", "ConvertArea"));
			// The three ConvertArea clicks are three separate list entries, and each one must be
			// complete before a lookup without madeStep moves past it to HouseDoorArea.
			Steps.Add(new StepClick("A01_Study_Ext", "ConvertArea"));
			Steps.Add(new StepClick("A01_Study_Ext", "ConvertArea"));
			Steps.Add(new StepClick("A01_Study_Ext", "HouseDoorArea"));

			// BirdSeed is taken one entry ahead of the StepUse that names it, so the take comes
			// first in list order.
			Steps.Add(new StepTake("A01a_StudyExt_Window_CU", "BirdSeed"));
			Steps.Add(new StepUse("A01_Study_Ext", "RavenOnRoofArea", "BirdSeed"));
			Steps.Add(new StepUse("A01_Study_Ext", "StudyWindowArea", "Raven"));
			Steps.Add(new StepUse("A01b_StudyExt_Door_CU", "KeyholeArea", "WritersHouseKey"));
			Steps.Add(new StepClick("A01b_StudyExt_Door_CU", "KeyArea"));
			Steps.Add(new StepClick("A01b_StudyExt_Door_CU", "OpenDoorArea"));

			Steps.Add(new StepClick("A02a_Foyer_Table_CU", "BookArea"));
			Steps.Add(new StepClick("A02a_Foyer_Table_CU", "MassCloseArea"));
			Steps.Add(new StepClick("A02_Foyer", "MaryArea"));
			Steps.Add(new StepClick("A02_Foyer", "PullGarretArea"));
			Steps.Add(new StepTake("A02a_Foyer_Table_CU", "Wrench"));
			Steps.Add(new StepUse("A02c_Foyer_Ladder_CU", "FixLadderArea", "Wrench"));
			// This second FixLadderArea use has the same arguments as the first, and the lookup
			// stops on whichever copy comes first that is still open.
			Steps.Add(new StepUse("A02c_Foyer_Ladder_CU", "FixLadderArea", "Wrench"));

			Steps.Add(new StepCompleteHO("A05_Raven_Room_HOS"));
			Steps.Add(new StepUse("Combine_Lamp", "UseEverythingArea", "Flower"));
			// Matches is taken between the two uses on Combine_Lamp, after Flower is used there
			// and before Matches is used there.
			Steps.Add(new StepTake("A02a_Foyer_Table_CU", "Matches"));
			Steps.Add(new StepUse("Combine_Lamp", "UseEverythingArea", "Matches"));
			Steps.Add(new StepUse("A02b_Foyer_Door_CU", "UseCandleArea", "LampOnFire"));
			Steps.Add(new StepCompletePuzzle("A02d_Foyer_Door_PZ"));
			Steps.Add(new StepCompleteHO("A03_PlayerStudy"));
			// A second identical StepCompleteHO entry; without madeStep it is returned only after
			// the copy above it is complete.
			Steps.Add(new StepCompleteHO("A03_PlayerStudy"));
			Steps.Add(new StepClick("A03_PlayerStudy", "PortalArea"));

			// Trip to memories
			Steps.Add(new StepClick("B01_Yard", "TrapArea"));
			// Scoop is taken before its two uses on B03b_River_Net_CU, which list TakePeg06Area
			// ahead of TakePeg05Area.
			Steps.Add(new StepTake("B01b_Yard_Trap_CU", "Scoop"));
			Steps.Add(new StepUse("B03b_River_Net_CU", "TakePeg06Area", "Scoop"));
			Steps.Add(new StepUse("B03b_River_Net_CU", "TakePeg05Area", "Scoop"));
			Steps.Add(new StepClick("B03b_River_Net_CU", "TakeNetArea"));
			Steps.Add(new StepClick("B04_Wharf", "DarkManArea"));

			// Open the pier
			Steps.Add(new StepClick("B04c_Wharf_Bridge_CU", "FaucetAreaD"));
			Steps.Add(new StepClick("B04c_Wharf_Bridge_CU", "FaucetAreaC"));
			Steps.Add(new StepClick("B04c_Wharf_Bridge_CU", "GrassArea"));
			Steps.Add(new StepClick("B04c_Wharf_Bridge_CU", "FaucetAreaA"));
			Steps.Add(new StepClick("B04c_Wharf_Bridge_CU", "FaucetAreaB"));
			Steps.Add(new StepUse("B04c_Wharf_Bridge_CU", "BarrelArea", "Faucet"));
			Steps.Add(new StepClick("B04c_Wharf_Bridge_CU", "FaucetArea"));
			Steps.Add(new StepClick("B04c_Wharf_Bridge_CU", "PushBarrelArea"));
			// WoodPlank and Tongs are both taken in this scene, and the next two lines use each of
			// them in a different scene.
			Steps.Add(new StepTake("B04c_Wharf_Bridge_CU", "WoodPlank"));
			Steps.Add(new StepTake("B04c_Wharf_Bridge_CU", "Tongs"));
			Steps.Add(new StepUse("B01b_Yard_Trap_CU", "UsePlankArea", "WoodPlank"));
			Steps.Add(new StepUse("B09b_Shed_PotteryKiln_CU", "KlinArea", "Tongs"));
			Steps.Add(new StepTake("B09b_Shed_PotteryKiln_CU", "PlatePart02"));
			Steps.Add(new StepTake("B09b_Shed_PotteryKiln_CU", "PlatePart01"));
			Steps.Add(new StepTake("B09a_Shed_Shelf_CU", "Glue"));
			Steps.Add(new StepUse("B09c_Shed_Table_CU", "Plate1Area", null));
			Steps.Add(new StepUse("B09c_Shed_Table_CU", "Plate2Area", null));
			Steps.Add(new StepUse("B09c_Shed_Table_CU", "GlueOverallArea", "Glue"));
			Steps.Add(new StepClick("B09c_Shed_Table_CU", "LidOffArea"));
			Steps.Add(new StepUse("B09c_Shed_Table_CU", "OpenedGlueArea", "Brush"));
			Steps.Add(new StepUse("B09c_Shed_Table_CU", "BrokenPlateArea", "BrushGlue"));
			Steps.Add(new StepClick("B09c_Shed_Table_CU", "LeverArea"));
			// LeverArea is clicked three times in a row, so the lookup expects three separate
			// completions before it reaches DusterArea and then LeverOffArea.
			Steps.Add(new StepClick("B09c_Shed_Table_CU", "LeverArea"));
			Steps.Add(new StepClick("B09c_Shed_Table_CU", "LeverArea"));
			Steps.Add(new StepClick("B09c_Shed_Table_CU", "DusterArea"));
			Steps.Add(new StepClick("B09c_Shed_Table_CU", "LeverOffArea"));
			Steps.Add(new StepClick("B09c_Shed_Table_CU", "TakePlateArea"));
			// SignPlate is taken after the shed table steps and used on the next line in another
			// scene.
			Steps.Add(new StepTake("B09c_Shed_Table_CU", "SignPlate"));
			Steps.Add(new StepUse("B04a_Wharf_Statue1_CU", "HoffmanPlateArea", "SignPlate"));
			Steps.Add(new StepClick("B04a_Wharf_Statue1_CU", "KnotArea"));
			Steps.Add(new StepClick("B04a_Wharf_Statue1_CU", "GetRopeArea"));
			Steps.Add(new StepClick("B04_Wharf", "StatueArea"));

			// Prepare a rope.
			Steps.Add(new StepTake("B04_Wharf", "Cloth"));
			// TalkToGhost sits between the Cloth take and the Pruning_Shears take; Cloth is not
			// used again until the sail section.
			Steps.Add(new StepClick("B04_Wharf", "TalkToGhost"));
			Steps.Add(new StepTake("B04_Wharf", "Pruning_Shears"));
			Steps.Add(new StepUse("B05_Backyard", "UseShearsArea", "Pruning_Shears"));

			// Clicking the pieces.
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part07Ani"));
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part06Ani"));
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part02Ani"));
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part01Ani"));
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part05Ani"));
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part03Ani"));
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part08Ani"));
			Steps.Add(new StepClick("B08_Backyard_Path_PZ", "Part04Ani"));
			Steps.Add(new StepCompletePuzzle("B08_Backyard_Path_PZ"));
			// The Lever taken from the puzzle scene is used at SetLeverArea below, and Board and
			// LongRibbon, taken next, are both used in that same saw sequence.
			Steps.Add(new StepTake("B08_Backyard_Path_PZ", "Lever"));
			Steps.Add(new StepUse("B05_Backyard", "WheelStuckArea", "Raven"));
			Steps.Add(new StepTake("B05_Backyard", "Board"));
			Steps.Add(new StepTake("B09a_Shed_Shelf_CU", "LongRibbon"));

			// Create pegs.
			Steps.Add(new StepUse("B05a_Backyard_PowerSaw_CU", "SetLeverArea", "Lever"));
			Steps.Add(new StepClick("B05a_Backyard_PowerSaw_CU", "LeverArea"));
			Steps.Add(new StepUse("B05a_Backyard_PowerSaw_CU", "SawBoardArea", "Board"));
			Steps.Add(new StepClick("B05a_Backyard_PowerSaw_CU", "StopLeverArea"));
			Steps.Add(new StepUse("B05a_Backyard_PowerSaw_CU", "UseRibbonArea", "LongRibbon"));
			// Pruning_Shears is used here a second time, after its use at UseShearsArea in the
			// rope section.
			Steps.Add(new StepUse("B05a_Backyard_PowerSaw_CU", "CutRibbonArea", "Pruning_Shears"));
			Steps.Add(new StepClick("B05a_Backyard_PowerSaw_CU", "TakePegsArea"));
			Steps.Add(new StepTake("B05a_Backyard_PowerSaw_CU", "Peg01"));
			Steps.Add(new StepTake("B05a_Backyard_PowerSaw_CU", "Peg02"));
			Steps.Add(new StepTake("B05a_Backyard_PowerSaw_CU", "Peg03"));
			Steps.Add(new StepTake("B05a_Backyard_PowerSaw_CU", "Peg04"));
			// Comes after all four Peg takes, so those four entries come before it in list order.
			Steps.Add(new StepUse("B01_Yard", "UsePegsArea", null));
			Steps.Add(new StepUse("B01_Yard", "VaneArea", "Raven"));

			// Cemetery
			Steps.Add(new StepClick("B02_Yard_Trash_IHOS", "TakeCorkscrewArea"));
			// Hammer is used twice in this scene, on BarrelArea and then on WateringCanArea;
			// WateringCanArea receives three uses and a click before WateringCan is used on
			// HeyArea.
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "UseCorkscrewArea", "Corkscrew"));
			Steps.Add(new StepClick("B02_Yard_Trash_IHOS", "TakeHammerStickArea"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "MakeHammerArea", "HammerStick"));
			Steps.Add(new StepClick("B02_Yard_Trash_IHOS", "TakeBluntKnightArea"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "SharpKnightArea", "BluntKnife"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "CutBasketArea", "SharpenedKnife"));
			Steps.Add(new StepClick("B02_Yard_Trash_IHOS", "TakeNailDrawerArea"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "BarrelArea", "NailDrawer"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "BarrelArea", "Hammer"));
			Steps.Add(new StepTake("B02_Yard_Trash_IHOS", "Sieve"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "SandArea", "Sieve"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "HeyArea", "Flint"));
			Steps.Add(new StepTake("B02_Yard_Trash_IHOS", "WateringCanHandle"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "WateringCanArea", "WateringCanHandle"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "WateringCanArea", "Nailz"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "WateringCanArea", "Hammer"));
			Steps.Add(new StepClick("B02_Yard_Trash_IHOS", "WateringCanArea"));
			Steps.Add(new StepUse("B02_Yard_Trash_IHOS", "HeyArea", "WateringCan"));
			Steps.Add(new StepTake("B02_Yard_Trash_IHOS", "Vane"));

			// Windmill knives
			Steps.Add(new StepTake("B12a_Entrance_Lantern_CU", "CanOpener"));
			// CanOpener is used on UseOpenerArea three times, each use followed by one Equipment
			// take, in the order 02, 01, 03.
			Steps.Add(new StepUse("Combine_Fluger", "UseOpenerArea", "CanOpener"));
			Steps.Add(new StepTake("Combine_Fluger", "Equipment02"));
			Steps.Add(new StepUse("Combine_Fluger", "UseOpenerArea", "CanOpener"));
			Steps.Add(new StepTake("Combine_Fluger", "Equipment01"));
			Steps.Add(new StepUse("Combine_Fluger", "UseOpenerArea", "CanOpener"));
			Steps.Add(new StepTake("Combine_Fluger", "Equipment03"));
			Steps.Add(new StepTake("B12_Entrance", "Equipment07"));

			// Warriors
			Steps.Add(new StepTake("B13_Entrance_Warriors_PZ", "Equipment05"));
			Steps.Add(new StepTake("B03c_River_Trough_CU", "Equipment06"));
			Steps.Add(new StepTake("B09_Shed", "Equipment04"));
			// Seven StepUse entries on Combine_Equipment follow, one for each area, before Warrior
			// is used on UseKnightArea.
			Steps.Add(new StepUse("Combine_Equipment", "UseBodyArea", "EqBrest_Plate"));
			Steps.Add(new StepUse("Combine_Equipment", "UseHandRightArea", "EqHand_Right"));
			Steps.Add(new StepUse("Combine_Equipment", "UseShieldArea", "EqShield"));
			Steps.Add(new StepUse("Combine_Equipment", "UseHeadArea", "EqMask"));
			Steps.Add(new StepUse("Combine_Equipment", "UseCapArea", "EqHelm"));
			Steps.Add(new StepUse("Combine_Equipment", "UseSwordArea", "EqSword"));
			Steps.Add(new StepUse("Combine_Equipment", "UseLeftHandArea", "EqHand_Left"));
			Steps.Add(new StepUse("B13_Entrance_Warriors_PZ", "UseKnightArea", "Warrior"));

			// Books
			Steps.Add(new StepTake("B03a_River_Swing_CU", "Book"));
			// The Book taken just above is used here, and the puzzle completion for the same scene
			// follows it.
			Steps.Add(new StepUse("B15_Foyer_Books_PZ", "UseBookArea", "Book"));
			Steps.Add(new StepCompletePuzzle("B15_Foyer_Books_PZ"));
			Steps.Add(new StepClick("B17_Museum", "TakeSketchbookArea"));
			// OpenBookArea appears six times in this section, and its clicks separate the groups
			// of museum uses.
			Steps.Add(new StepClick("B17_Museum", "OpenBookArea"));
			Steps.Add(new StepClick("B17_Museum", "OpenBookArea"));
			Steps.Add(new StepUse("B17_Museum", "UseSneakerArea", "MuseumSneaker"));
			Steps.Add(new StepUse("B17_Museum", "UseLampArea", "MuseumLamp"));
			Steps.Add(new StepUse("B17_Museum", "UseGunArea", "MuseumGun"));
			Steps.Add(new StepClick("B17_Museum", "OpenBookArea"));
			Steps.Add(new StepUse("B17_Museum", "Page02Area_01", "MuseumArrow"));
			Steps.Add(new StepUse("B17_Museum", "Page02Area_02", "MuseumPegs"));
			Steps.Add(new StepUse("B17_Museum", "Page02Area_03", "MuseumSign"));
			Steps.Add(new StepClick("B17_Museum", "OpenBookArea"));
			Steps.Add(new StepUse("B17_Museum", "UseFeatherArea", "MuseumFeather"));
			Steps.Add(new StepUse("B17_Museum", "UseCandleArea", "MuseumCandle"));
			Steps.Add(new StepUse("B17_Museum", "UseHatArea", "MuseumHat"));
			Steps.Add(new StepUse("B17_Museum", "UseUmbrellaArea", "MuseumUmbrella"));
			Steps.Add(new StepUse("B17_Museum", "BoatArea_01", "MuseumSail"));
			Steps.Add(new StepUse("B17_Museum", "BoatArea_02", "MuseumBoatWheel"));
			Steps.Add(new StepClick("B17_Museum", "OpenBookArea"));
			Steps.Add(new StepUse("B17_Museum", "Page04Area_02", "MuseumCabin"));
			Steps.Add(new StepUse("B17_Museum", "Page04Area_03", "MuseumDeer"));
			// The Page04Area uses are listed in the order 02, 03, 01.
			Steps.Add(new StepUse("B17_Museum", "Page04Area_01", "MuseumPumpkin"));
			Steps.Add(new StepClick("B17_Museum", "OpenBookArea"));
			Steps.Add(new StepTake("B17_Museum", "Compass"));
			Steps.Add(new StepTake("B17c_Museum_Cabinet_CU", "Gear"));
			Steps.Add(new StepClick("B17c_Museum_Cabinet_CU", "OpenDoorArea"));
			Steps.Add(new StepTake("B17d_Museum_Cabinet_Right_CU", "Spyglass"));
			Steps.Add(new StepClick("B12_Entrance", "LampKeeperArea"));
			Steps.Add(new StepTake("B12_Entrance", "Rawlock"));

			// Quick enigmas
			Steps.Add(new StepUse("B04i_Wharf_Aft_CU", "UseRowlockArea", "Rawlock"));
			Steps.Add(new StepUse("B04e_Wharf_Cage_CU", "UseGearArea", "Gear"));
			Steps.Add(new StepTake("B04f_Wharf_Scarecrow_CU", "Stalk"));
			Steps.Add(new StepUse("B03_River", "UseSpyglassArea", "Spyglass"));
			Steps.Add(new StepTake("B17b_Museum_RussianCorner_CU", "BoxOfChalk"));
			Steps.Add(new StepUse("B18_Museum_Drawing_PZ", "ChalksStandArea", "BoxOfChalk"));
			// This puzzle completion sits between the chalk use and the Drawing take for the same
			// scene.
			Steps.Add(new StepCompletePuzzle("B18_Museum_Drawing_PZ"));
			Steps.Add(new StepTake("B18_Museum_Drawing_PZ", "Drawing"));
			Steps.Add(new StepUse("B17_Museum", "UseDrawingArea", "Drawing"));
			Steps.Add(new StepTake("B17e_Museum_Safe_CU", "BoatKey"));
			// Stalk, taken near the start of this section, is used here, and the Mop take comes
			// right after it.
			Steps.Add(new StepUse("B17c_Museum_Cabinet_CU", "GetMopArea", "Stalk"));
			Steps.Add(new StepTake("B17c_Museum_Cabinet_CU", "Mop"));
			Steps.Add(new StepUse("B04i_Wharf_Aft_CU", "UseBoatKeyArea", "BoatKey"));
			Steps.Add(new StepUse("B03c_River_Trough_CU", "UseBrushArea", "Mop"));
			Steps.Add(new StepTake("B03c_River_Trough_CU", "BleachBrush"));
			Steps.Add(new StepUse("B14c_Foyer_Base_CU", "UseBleachBrushArea", "BleachBrush"));
			Steps.Add(new StepTake("B14c_Foyer_Base_CU", "Plate"));
			Steps.Add(new StepUse("B05b_Backyard_Plate_CU", "InsertPlateArea", "Plate"));
			// Follows the same pattern as the chalk puzzle: a use in the scene, then its
			// StepCompletePuzzle, then a take from it.
			Steps.Add(new StepCompletePuzzle("B05b_Backyard_Plate_CU"));
			Steps.Add(new StepTake("B05b_Backyard_Plate_CU", "SolomonsSeal"));
			Steps.Add(new StepUse("B14c_Foyer_Base_CU", "UseSealArea", "SolomonsSeal"));
			Steps.Add(new StepClick("B14_Foyer", "TalkToSoldierArea"));
			Steps.Add(new StepTake("B17a_Museum_SpanishCorner_CU", "Halberd"));
			Steps.Add(new StepUse("B14_Foyer", "GiveHalberdArea", "Halberd"));

			// Statues and cellar chest
			Steps.Add(new StepClick("B14a_Foyer_Statues_CU", "GiraffeArea"));
			Steps.Add(new StepClick("B14a_Foyer_Statues_CU", "EagleArea"));
			Steps.Add(new StepClick("B14a_Foyer_Statues_CU", "CatArea"));
			Steps.Add(new StepClick("B14a_Foyer_Statues_CU", "BeastArea"));
			Steps.Add(new StepClick("B14a_Foyer_Statues_CU", "SnakeArea"));
			Steps.Add(new StepClick("B14a_Foyer_Statues_CU", "DragonArea"));
			Steps.Add(new StepTake("B14a_Foyer_Statues_CU", "Priest"));
			Steps.Add(new StepTake("B19a_Cellar_Bed_CU", "Lady"));
			Steps.Add(new StepUse("B20_Cellar_Chest_PZ", "PriestArea", "Priest"));
			Steps.Add(new StepUse("B20_Cellar_Chest_PZ", "LadyArea", "Lady"));
			Steps.Add(new StepCompletePuzzle("B20_Cellar_Chest_PZ"));
			Steps.Add(new StepTake("B19b_Cellar_Chest_CU", "PumpHandle"));
			Steps.Add(new StepUse("B04h_Wharf_Boat_CU", "FixPumpArea", "PumpHandle"));

			// PUMP
			Steps.Add(new StepClick("B04h_Wharf_Boat_CU", "PumpArea"));
			// PumpArea is clicked three times, and each click is its own entry to complete.
			Steps.Add(new StepClick("B04h_Wharf_Boat_CU", "PumpArea"));
			Steps.Add(new StepClick("B04h_Wharf_Boat_CU", "PumpArea"));
			Steps.Add(new StepClick("B04j_Wharf_Compass_CU", "OpenCapArea"));
			Steps.Add(new StepUse("B04j_Wharf_Compass_CU", "UseCompassArea", "Compass"));
			Steps.Add(new StepUse("B04i_Wharf_Aft_CU", "UsePaddleArea", "Paddle"));
			Steps.Add(new StepTake("B04f_Wharf_Scarecrow_CU", "Bucket"));
			Steps.Add(new StepTake("B17a_Museum_SpanishCorner_CU", "Hat"));
			Steps.Add(new StepTake("B19_Cellar", "Boot"));
			Steps.Add(new StepTake("B19b_Cellar_Chest_CU", "BronzeRose"));
			Steps.Add(new StepUse("B04k_Wharf_Roses_CU", "UseBronzeRoseArea", "BronzeRose"));
			Steps.Add(new StepClick("B04b_Wharf_Statue2_CU", "RemoveRibbonArea"));
			Steps.Add(new StepClick("B04b_Wharf_Statue2_CU", "TakeGloveArea"));
			Steps.Add(new StepTake("B04b_Wharf_Statue2_CU", "SantaGlove"));
			// SantaGloveBucketArea is used twice, first with SantaGlove and then with Bucket;
			// Boot, Bucket, Hat and SantaGlove are all taken earlier in this section.
			Steps.Add(new StepUse("B14_Foyer", "SantaFootArea", "Boot"));
			Steps.Add(new StepUse("B14_Foyer", "SantaGloveBucketArea", "SantaGlove"));
			Steps.Add(new StepUse("B14_Foyer", "SantaGloveBucketArea", "Bucket"));
			Steps.Add(new StepUse("B14_Foyer", "SantaHeadArea", "Hat"));
			Steps.Add(new StepCompleteHO("B16_Foyer_Bag_HOS"));

			// Sail
			Steps.Add(new StepUse("Combine_Sail", "UseFabricArea", "Cloth"));
			// UseEggArea is clicked twice before UsePickArea, and Sail is then used at the boat.
			Steps.Add(new StepUse("Combine_Sail", "UseSewingSetArea", "SewingSet"));
			Steps.Add(new StepClick("Combine_Sail", "UseEggArea"));
			Steps.Add(new StepClick("Combine_Sail", "UseEggArea"));
			Steps.Add(new StepClick("Combine_Sail", "UsePickArea"));
			Steps.Add(new StepUse("B04h_Wharf_Boat_CU", "SetSailArea", "Sail"));

			// This is the last entry. Once it and every earlier entry are complete or temporary,
			// FindFirstUncompleteStep returns null.
			Steps.Add(new StepUse("C00_Boat", "FarBridgeArea", "Spyglass"));
		}

		/// <summary>
		/// Returns the earliest step in list order that is neither complete nor temporary. With
		/// madeStep given, it is the earliest such step that matches it by IsSame, so a step made
		/// ahead of an open earlier one is still found.
		/// </summary>
		public Step FindFirstUncompleteStep(Step madeStep = null)
		{
			// Stays null until a qualifying step is seen; it is also the value returned when none
			// qualifies.
			Step found = null;

			foreach (Step step in Steps) {
				// After found is set, the loop keeps iterating but skips every later step, so the
				// earliest qualifying step wins over any later match.
				if (found == null) {
					// Complete steps are passed over. After the first four clicks are complete,
					// for example, the first ConvertArea entry is returned. Temporary steps are
					// passed over in every state.
					if ((step.IsComplete == false) && (step.IsTemporary == false)) {
						// if step is told as Completed without this step,
						// then this is not the step that is ment yet
						if ((madeStep == null) || (step.IsSame(madeStep) == true)) {
							// Example: MailboxArea is still open, and IsSame is true only for the
							// DiaryArea entry. MailboxArea fails the madeStep test and is skipped,
							// so the DiaryArea entry is assigned here.
							found = step;
						}
					}
				}
			}

			// Returns null when Steps is empty, when every step is complete or temporary, or when
			// no open step matches madeStep.
			return found;
		}
	}
}
