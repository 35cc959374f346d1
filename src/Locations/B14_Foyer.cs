/*
 * Runs the foyer scene. Initialize disables the exits and soldier areas. On each OnEnter, the
 * scene reads progress from the books puzzle, the base close-up and its own persisted flags, then
 * replays the matching changes. Finishing the base close-up reveals the soldier; talking to him
 * leads to the EnchantedSoldier location, and giving the halberd afterwards opens the cellar.
 * Tools used on the four Santa areas are recorded in ClothesOnSanta. CheckSantaCompletion turns
 * that list into finished steps until all four garments drop the bag and open the hidden-object
 * exit.
 */
using System.Collections.Generic;
using MM6.Gameplay;
using Lime;
using ProtoBuf;
using Kumquat;
using MM6.Gameplay.LocationPlugins;
using Goal = MM6.Gameplay.GoalHelpers.Goal;

namespace MM6.Locations
{
	/// <summary>
	/// Fields tagged ProtoMember are serialized by protobuf-net, and their numbers identify them in
	/// saved data, so those numbers must stay unchanged.
	/// </summary>
	[ProtoContract]
	public sealed class B14_Foyer : Location
	{
		#region Ids
		/// <summary>
		/// These strings must match node names in the scene from GetPath; the accessors cast with
		/// as, so a mismatched id yields null.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B14_Foyer";
			public const string LockedMuseumDoor = "LockedMuseumDoor";
			public const string Paddle = "Paddle";
			public const string ExitBack = "ExitBack";
			public const string ExitToBagHOS = "ExitToBagHOS";
			public const string ExitToStatuesCU = "ExitToStatuesCU";
			public const string ExitToMuseum = "ExitToMuseum";
			public const string ExitToCellar = "ExitToCellar";
			public const string ExitToBooks = "ExitToBooks";
			public const string ExitToBaseCU = "ExitToBaseCU";
			public const string TalkToSoldierArea = "TalkToSoldierArea";
			public const string GiveHalberdArea = "GiveHalberdArea";
			public const string Clover = "Clover";
			public const string SantaGloveBucketArea = "SantaGloveBucketArea";
			public const string SantaFootArea = "SantaFootArea";
			public const string SantaHeadArea = "SantaHeadArea";
			public const string SantaArea = "SantaArea";
		}
		#endregion

		#region Locals
		[ProtoContract]
		public enum SantaCloth
		{
			[ProtoEnum]
			Cap,
			[ProtoEnum]
			Belt,
			[ProtoEnum]
			Glove,
			[ProtoEnum]
			Boot,
		}
		/// <summary>
		/// Garments already put on Santa, persisted with the game; CheckSantaCompletion tests only
		/// membership, so order and duplicate entries do not matter.
		/// </summary>
		[ProtoMember(101)]
		public List<SantaCloth> ClothesOnSanta = new List<SantaCloth>();
		#endregion
		#region Persistence

		/// <summary>
		/// Set when the player talks to the soldier; on the next OnEnter it shows his idle pose and
		/// enables GiveHalberdArea.
		/// </summary>
		[ProtoMember(102)]
		bool isPaddleGiven;

		[ProtoMember(103)]
		public bool IsSoldierShown;

		[ProtoMember(104)]
		public bool IsBookshelfMoved;

		#endregion
		#region Location overrides

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B14_Foyer/B14_Foyer.scene";
		}

		#endregion

		#region Node accessors

		Area LockedMuseumDoor { get { return this[Ids.LockedMuseumDoor] as Area; } }

		Tool Paddle { get { return this[Ids.Paddle] as Tool; } }

		ExitArea ExitBack { get { return this[Ids.ExitBack] as ExitArea; } }

		ExitArea ExitToBagHOS { get { return this[Ids.ExitToBagHOS] as ExitArea; } }

		ExitArea ExitToStatuesCU { get { return this[Ids.ExitToStatuesCU] as ExitArea; } }

		ExitArea ExitToMuseum { get { return this[Ids.ExitToMuseum] as ExitArea; } }

		ExitArea ExitToCellar { get { return this[Ids.ExitToCellar] as ExitArea; } }

		ExitArea ExitToBooks { get { return this[Ids.ExitToBooks] as ExitArea; } }

		ExitArea ExitToBaseCU { get { return this[Ids.ExitToBaseCU] as ExitArea; } }

		Area TalkToSoldierArea { get { return this[Ids.TalkToSoldierArea] as Area; } }

		Area GiveHalberdArea { get { return this[Ids.GiveHalberdArea] as Area; } }

		Item Clover { get { return this[Ids.Clover] as Item; } }

		Area SantaGloveBucketArea { get { return this[Ids.SantaGloveBucketArea] as Area; } }

		Area SantaFootArea { get { return this[Ids.SantaFootArea] as Area; } }

		Area SantaHeadArea { get { return this[Ids.SantaHeadArea] as Area; } }

		Area SantaArea { get { return this[Ids.SantaArea] as Area; } }

		#endregion

		#region Location overrides
		public override void Initialize()
		{
			base.Initialize();
			// Everything unlocked later starts disabled here, and OnEnter or the tasks below
			// enable each part once its condition holds.
			Disable(ExitToBagHOS, ExitToMuseum, ExitToCellar, GiveHalberdArea, TalkToSoldierArea);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Each reaction below is guarded by CheckFlagOnce under its own key. The books puzzle
			// sets IsComplete in its WinTask, which closes the books exit and queues the museum
			// door opening.
			var isBooksDone = The.Game.Locations.B15_Foyer_Books_PZ.IsComplete;
			if (CheckFlagOnce("BooksComplete", isBooksDone)) {
				Disable(ExitToBooks);
				Workflow.Add(OpenMuseumDoorTask());
			}
			
			var isBookInserted = The.Game.Locations.B15_Foyer_Books_PZ.IsBookInserted;
			if (CheckFlagOnce("BookInserted", isBookInserted)) {
				Frame["BookHoleAni"].Play("Visible");
			}

			var isDirtRemoved = The.Game.Locations.B14c_Foyer_Base_CU.IsDirtRemoved;
			if (CheckFlagOnce("DirtRemoved", isDirtRemoved)) {
				Frame["DirtAni"].Play("Off");
			}

			var isPlateTaken = The.Game.Locations.B14c_Foyer_Base_CU.IsPlateTaken;
			if (CheckFlagOnce("PlateTaken", isPlateTaken)) {
				Frame["PlateAni"].Play("Off");
			}

			// The base close-up reports completion through its CloseupPlugin rather than a field
			// of its own.
			var isBaseComplete = The.Game.Locations.B14c_Foyer_Base_CU.GetPlugin<CloseupPlugin>().IsComplete;
			if (CheckFlagOnce("BaseComplete", isBaseComplete)) {
				Workflow.Add(ShowSoldierTask());
			}

			if (CheckFlagOnce("PaddleGiven", isPaddleGiven)) {
				Frame["EnchantedSoldier"].Play("Idle01");
				Enable(GiveHalberdArea);
			}
			// The sparkle hint shows only when the bag exit is open and the difficulty setting
			// asks for sparkles; DropSantaBagTask sets it when that exit first opens.
			Frame["HO_Highlight_Ani"].Visible = ExitToBagHOS.Enabled && The.Profile.DifficultySettings.IsHOPuzzlesSparkle;
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			The.Game.Goals.SetCompleted(Goal.GetInsideTheMansion);
			Say(Voiceover.B14_AStatueOfSantaClaus, 
			    "[130]A statue of Santa Claus in the mansion? Washington Irving really believes in his own stories!");
			// The next goal is set only after WaitForClickTask(3f) returns, so it follows the
			// voiceover line.
			yield return WaitForClickTask(3f);
			The.Game.Goals.Set(Goal.InvestigateIrvingDestination);
		}

		/// <summary>
		/// The show animation finishes before TalkToSoldierArea is enabled, so the soldier cannot
		/// be addressed mid-animation.
		/// </summary>
		IEnumerator<object> ShowSoldierTask()
		{
			IsSoldierShown = true;
			yield return Frame["EnchantedSoldier"].Play("Show");
			Enable(TalkToSoldierArea);
			Say(Voiceover.B14_AnAncientSpanishSoldier, 
			    "[131]An ancient Spanish soldier, from a page of the book?! Is nothing in this mansion ever real?");
		}

		IEnumerator<object> MoveBooksTask()
		{
			IsBookshelfMoved = true;
			yield return Frame["ShelAni"].Play("Ani");
			Enable(ExitToCellar);
		}

		/// <summary>
		/// Disabling the locked door first stops its "shut" message. The museum exit is enabled
		/// only after the opening animation, and ContinueOpen starts without being awaited.
		/// </summary>
		IEnumerator<object> OpenMuseumDoorTask()
		{
			Disable(LockedMuseumDoor);
			yield return WaitForShowTask();
			yield return Frame["DoorAni"].Play("Open");
			Enable(ExitToMuseum);
			Frame["DoorAni"].Play("ContinueOpen");
		}

		/// <summary>
		/// Queued by CheckSantaCompletion once all four garments are on; this is the only place in
		/// the class that enables ExitToBagHOS.
		/// </summary>
		IEnumerator<object> DropSantaBagTask()
		{
			yield return Frame["SantaAni"].Play("BagAni");		
			Frame["HO_Highlight_Ani"].Visible = The.Profile.DifficultySettings.IsHOPuzzlesSparkle;
			Enable(ExitToBagHOS);
			Say(Voiceover.B14_YeahChristmasCameEarly, 
			    "[132]Yeah! Christmas came early!");
		}
		#endregion
		#region Touch handlers

		[TouchHandler(Ids.LockedMuseumDoor)]
		void LockedMuseumDoorTouch()
		{
			BBT("[135]The door is shut and I don't see any lock or handle.");
		}

		/// <summary>
		/// Disables itself so the sequence runs once. It then chains the halberd animation, an
		/// earthquake, MoveBooksTask (which opens the cellar exit) and the soldier's monologue
		/// before he hides.
		/// </summary>
		[TouchHandler(Ids.GiveHalberdArea)]
		IEnumerator<object> GiveHalberdAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["EnchantedSoldier"].Play("HalberdAni");
			Effects.Earthquake(1.2f, 4);
			yield return 1.0f;
			yield return MoveBooksTask();
			The.GameScreen.Monologue.AddCue("[133]Enter, there is nothing to fear!");
			Frame["EnchantedSoldier"]["HeadAni"].Play("IdleToTalk");
			yield return The.GameScreen.Monologue.RunCuesTask(Voiceover.B14_Soldier_EnterThereIsNothingToFear);
			Frame["EnchantedSoldier"].Play("Hide");
			Say(Voiceover.B14_Player_IFearNothingWhenIFeel,
			    "[134]I fear nothing when I feel the odor of treasure, my friend!");
		}

		/// <summary>
		/// Runs after each garment is added. For every garment present, it registers the tool use
		/// with the scenario; an area with nothing left to take has its required tools cleared and
		/// is disabled. Example: with only Glove present, SantaGloveBucketArea gets the glove step
		/// but stays enabled because Belt is missing. Once the Bucket tool adds Belt, both
		/// conditions hold and that area is disabled.
		/// </summary>
		void CheckSantaCompletion()
		{
			if (ClothesOnSanta.Contains(SantaCloth.Cap))
			{
				The.Game.Scenario.MakeStepUse(SantaHeadArea, 
				                              (Tool)The.Game.Locations.B17a_Museum_SpanishCorner_CU.Frame["Hat"]);
				SantaHeadArea.RequiredToolsString = null;
				Disable(SantaHeadArea);
			}

			if (ClothesOnSanta.Contains(SantaCloth.Belt))
			{
				The.Game.Scenario.MakeStepUse(SantaGloveBucketArea,
				                              (Tool)The.Game.Locations.B04f_Wharf_Scarecrow_CU.Frame["Bucket"]);
			}

			if (ClothesOnSanta.Contains(SantaCloth.Glove))
			{
				The.Game.Scenario.MakeStepUse(SantaGloveBucketArea,
				                              (Tool)The.Game.Locations.B04b_Wharf_Statue2_CU.Frame["SantaGlove"]);
			}

			if (ClothesOnSanta.Contains(SantaCloth.Belt) && ClothesOnSanta.Contains(SantaCloth.Glove))
			{
				SantaGloveBucketArea.RequiredToolsString = null;
				Disable(SantaGloveBucketArea);
			}

			if (ClothesOnSanta.Contains(SantaCloth.Boot))
			{
				The.Game.Scenario.MakeStepUse(SantaFootArea,
				                              (Tool)The.Game.Locations.B19_Cellar.Frame["Boot"]);
				SantaFootArea.RequiredToolsString = null;
				Disable(SantaFootArea);
			}

			// Only with all four garments present does the torso area close and the bag drop get
			// queued.
			if (ClothesOnSanta.Contains(SantaCloth.Cap) && ClothesOnSanta.Contains(SantaCloth.Belt) 
			    && ClothesOnSanta.Contains(SantaCloth.Glove) && ClothesOnSanta.Contains(SantaCloth.Boot))
			{
				Disable(SantaArea);
				Workflow.Add(DropSantaBagTask());
			}
		}

		/// <summary>
		/// isPaddleGiven is set before the location change so that the next OnEnter here enables
		/// GiveHalberdArea.
		/// </summary>
		[TouchHandler(Ids.TalkToSoldierArea)]
		void TalkToSoldierAreaTouch(Area area)
		{
			Disable(area);
			isPaddleGiven = true;
			The.Game.ChangeLocation(The.Game.Locations.EnchantedSoldier.Id);
		}

		/// <summary>
		/// One handler serves all four Santa areas, and the garment depends only on the tool id,
		/// not on which area was touched. The area is disabled while the animation plays and
		/// re-enabled before CheckSantaCompletion, which may disable it for good. A tool id
		/// matching none of the four adds nothing.
		/// </summary>
		[TouchHandler(Ids.SantaFootArea)]
		[TouchHandler(Ids.SantaGloveBucketArea)]
		[TouchHandler(Ids.SantaHeadArea)]
		[TouchHandler(Ids.SantaArea)]
		IEnumerator<object> SantaTorsoAreaTouch(Area area, Tool tool)
		{
			Disable(area);
			if (tool.Id == "SantaGlove")
			{
				ClothesOnSanta.Add(SantaCloth.Glove);
				yield return Frame["GloveAni"].Play("Show");
			}

			if (tool.Id == "Bucket")
			{
				ClothesOnSanta.Add(SantaCloth.Belt);
				yield return Frame["BeltAni"].Play("Show");
			}

			if (tool.Id == "Hat")
			{
				ClothesOnSanta.Add(SantaCloth.Cap);
				yield return Frame["CapAni"].Play("Show");
			}

			if (tool.Id == "Boot")
			{
				ClothesOnSanta.Add(SantaCloth.Boot);
				yield return Frame["BootAni"].Play("Show");
			}
			Enable(area);
			CheckSantaCompletion();
		}
		#endregion
		#region Tool handlers

		/// <summary>
		/// The glove and bucket text covers both items that the shared SantaGloveBucketArea still
		/// takes.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			GiveHalberdArea.WrongToolUseBBTText = "[76]He needs his weapon.";
			SantaGloveBucketArea.WrongToolUseBBTText = "[77]There is only one glove on Santa's hands and his pants are about to fall.";
			SantaFootArea.WrongToolUseBBTText = "[462]It is easy to scratch his foot but without boot he can't go far.";
			SantaHeadArea.WrongToolUseBBTText = "[463]Is Santa supposed to take his hat off to mansion guests?";
		}
		#endregion
	}
}
