/*
 * Runs the yard scene. It saves four progress flags and starts with most exits and areas disabled.
 * It opens them step by step as the player taps areas here and as other locations report progress.
 * OnEnter reads other locations' public state on each arrival and passes animated reactions to
 * Workflow. The vane chain and the peg chain both call TryEnableIHOS, so the hidden-object exit
 * opens only when both are done, in either order.
 */
using System.Collections;
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B01_Yard : Location
	{
		/// <summary>
		/// ProtoMember numbers are the protobuf field tags of the saved state. They must stay
		/// unique and unchanged, or existing saves load into the wrong flags.
		/// </summary>
		[ProtoMember(101)]
		public bool IsBallistaFired;
		[ProtoMember(102)]
		public bool IsVaneFallen;
		[ProtoMember(103)]
		public bool IsPegsSet;
		[ProtoMember(104)]
		public bool IsVaneHit;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B01_Yard/B01_Yard.scene";
		}

		/// <summary>
		/// Each accessor looks its node up by name on every call and casts with as, so a missing or
		/// differently typed node gives null.
		/// </summary>
		Area TrapArea { get { return this["TrapArea"] as Area; } }
		Area CantStepToHOSArea { get { return this["CantStepToHOSArea"] as Area; } }
		Area UsePegsArea { get { return this["UsePegsArea"] as Area; } }
		ExitArea ExitToRiver { get { return this["ExitToRiver"] as ExitArea; } }
		ExitArea ExitToiHOS { get { return this["ExitToiHOS"] as ExitArea; } }
		ExitArea ExitToTrap { get { return this["ExitToTrap"] as ExitArea; } }
		ExitArea ExitToVaneCU { get { return this["ExitToVaneCU"] as ExitArea; } }
		Area VaneArea { get { return this["VaneArea"] as Area; } }
		ExitArea ExitToBackyard { get { return this["ExitToBackyard"] as ExitArea; } }
		ExitArea ExitToEntrance { get { return this["ExitToEntrance"] as ExitArea; } }
		Area FakeExitToRightArea { get { return this["FakeExitToRightArea"] as Area; } }
		Item Clover { get { return this["Clover"] as Item; } }

		public override void Initialize()
		{
			base.Initialize();
			// TrapAreaTouch, UsePegsAreaTouch, SkewVaneTask and the OnEnter checks re-enable these
			// one at a time.
			Disable(
				ExitToiHOS, ExitToBackyard, ExitToVaneCU, UsePegsArea,
				ExitToEntrance, VaneArea, ExitToRiver,
				FakeExitToRightArea, ExitToTrap
			);
			// Links the fake area to the backyard exit's destination. OnEnter swaps it for the
			// real ExitToBackyard once the trap close-up is disengaged.
			this.GetPlugin<LocationSignPlugin>().RegisterFakeArea(FakeExitToRightArea, ExitToBackyard.ExitTo);
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			The.GameScreen.HUD.Show();
			// Stones stay disabled for the whole intro and are restored from the returned value at
			// the end, so taps cannot start handlers partway through.
			var stones = DisableAllStones();
			Frame["LocationIdentifier"].Visible = true;
			yield return base.OnFirstEnterTask();
			BBT("[526]He definitely doesn't like me following him. I have to find out what he wants from me... Or doesn't want...");
			The.Game.Scenario.CompleteAllStepsToCurrentLocation();
			// Yields one frame at a time until the speech bubble closes, so the identifier
			// animation starts only after the line is gone.
			while (The.GameScreen.BBT.IsActive()) {
				yield return 0;
			}
			yield return Frame["LocationIdentifier"].Play("Start");
			yield return WaitForClickTask(3);
			EnableAllStones(stones);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Each block below reads one other location's public flag under its own CheckFlagOnce
			// key.
			var ballistaComplete = The.Game.Locations.B01b_Yard_Trap_CU.IsTrapDisengaged;
			if (CheckFlagOnce("TrapComplete", ballistaComplete)) {
				Frame["TrapAni"].Play("Show");
				Disable(FakeExitToRightArea);
				Enable(ExitToBackyard);
			}
			var veneComplete = The.Game.Locations.B01c_Yard_Vane_CU.IsComplete;
			if (CheckFlagOnce("VaneComplete", veneComplete)) {
				// OnEnter is not an iterator, so animated reactions go to Workflow instead of
				// being awaited here.
				Workflow.Add(FallVaneTask());
			}
			var girlTalked = The.Game.Locations.B04_Wharf.IsGirlTalked;
			var cutComplete = The.Game.Locations.B05a_Backyard_PowerSaw_CU.IsComplete;
			// Both the wharf talk and the backyard saw close-up must be done; either one alone
			// does nothing.
			if (CheckFlagOnce("GirlTalked", girlTalked && cutComplete)) {
				Workflow.Add(SkewVaneTask());
			}
			var iHOSComplete = The.Game.Locations.B02_Yard_Trash_IHOS.IsComplete;
			if (CheckFlagOnce("IHOSComplete", iHOSComplete)) {
				Frame["HO_Highlight_Ani"].Visible = false;
				Disable(ExitToiHOS);
			}
			if (CheckFlagOnce("EntranceComplete", The.Game.Locations.B12_Entrance.IsDoorOpened)) {
				Frame["DoorAni"].Play("Opened");
			}
			if (CheckFlagOnce("IvyCut", The.Game.Locations.B05_Backyard.IsIvyCut)) {
				Frame["IvyAni"].Play("Hide");
			}
		}

		/// <summary>
		/// Both FallVaneTask and UsePegsAreaTouch call this. Example: pegs set first gives
		/// IsPegsSet true and IsVaneFallen false, so nothing opens. When the vane falls, both are
		/// true and ExitToiHOS is enabled.
		/// </summary>
		private void TryEnableIHOS()
		{
			if (IsVaneFallen && IsPegsSet) {
				Enable(ExitToiHOS);
			}
		}

		#region Step4+ Transition
		private IEnumerator<object> SkewVaneTask()
		{
			IsVaneHit = true;
			var stones = DisableAllStones();
			The.GameScreen.HUD.Hide();
			yield return WaitForShowTask();
			// VaneArea becomes tappable only after the cut scene ends and the stones are back.
			yield return ShowCutSceneTask(Frame.Play("Pumpkin"), Frame.Markers["SkipPumpkin"], true);
			The.GameScreen.HUD.Show();
			Say(Voiceover.B01_Player_OhThisVaneIsLooseNow, "[102]Oh, this vane is loose now.");
			EnableAllStones(stones);
			Enable(VaneArea);
		}

		private IEnumerator<object> FallVaneTask()
		{
			yield return Frame["FlugerGroup"].Play("Drop");
			Frame["HO_Highlight_Ani"].Visible = The.Profile.DifficultySettings.IsHOPuzzlesSparkle;
			IsVaneFallen = true;
			TryEnableIHOS();
			// Until the pegs are placed, CantStepToHOSArea blocks the lawn; UsePegsAreaTouch
			// disables it again.
			if (!IsPegsSet) {
				Enable(CantStepToHOSArea);
			}
			yield return The.GameScreen.FlyRavenDownToHUD();
		}
		#endregion

		#region Stone handlers 
		[TouchHandler("FakeExitToRightArea")]
		void FakeExitToRightAreaTouch()
		{
			BBT("[103]This pit looks too dangerous. I can't jump over it.");
		}

		[TouchHandler("VaneArea")]
		IEnumerator<object> VaneAreaTouch(Area area)
		{
			Disable(area);
			The.Game.ChangeLocation(ExitToVaneCU);
			yield return The.GameScreen.FlyRavenTo(area, false);
		}

		[TouchHandler("UsePegsArea")]
		IEnumerator<object> UsePegsAreaTouch(Area area)
		{
			// Every tool the area lists as required is removed from the inventory before the
			// animation.
			foreach (var toolId in area.RequiredTools)
			{
				The.Game.Inventory.Remove(toolId);
			}
			Disable(area);
			yield return Frame["PegAni"].Play("Start");
			IsPegsSet = true;

			Say(Voiceover.B01_Player_TheSafePathToTheHouse, "[104]The safe path to the house is marked now.");
			Disable(CantStepToHOSArea);
			Enable(ExitToEntrance);
			TryEnableIHOS();
		}

		[TouchWrongHandler("UsePegsArea")]
		void UsePegsAreaWrongTouch(Area area)
		{
			BBT(area.WrongToolUseBBTText);
			// Scare is played only when the sign is idle, so repeated wrong taps do not restart
			// it.
			if (Frame["SignAni"].IsStopped) {
				Frame["SignAni"].Play("Scare");
			}
		}

		[TouchHandler("TrapArea")]
		IEnumerator<object> TrapAreaTouch(Area area)
		{
			Disable(area);
			IsBallistaFired = true;
			yield return Frame.Play("Scary");
			// The areas that Initialize locked for the lawn, river, right pit and trap close-up
			// open only after the Scary animation ends.
			Enable(UsePegsArea, ExitToRiver, FakeExitToRightArea, ExitToTrap);
			Say(Voiceover.B01_Player_ItSeemsThereAreALotOfTraps, "[105]It seems there are a lot of traps in front of the mansion. I better keep off the grass for now.");
			yield return WaitForClickTask(3);
			The.Game.Goals.Set(Gameplay.GoalHelpers.Goal.FindAWayToTheBackyard);
		}

		[TouchHandler("CantStepToHOSArea")]
		IEnumerator<object> HOSAreaTouch()
		{
			Say(Voiceover.B01_ICantStepOnTheLawn, "[106]I can't step on the lawn until the safe path is marked.");
			if (Frame["SignAni"].IsStopped) {
				Frame["SignAni"].Play("Scare");
			}
			yield return 0;
		}
		#endregion

		#region Misc
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UsePegsArea.WrongToolUseBBTText = "[32]I guess someone has been marking the safe way to mansion entrance with these pegs.";
			VaneArea.WrongToolUseBBTText = "[33]This vane on the roof is looks like a roost.";
		}

		protected override void InitDefaultMusic()
		{
			Music = new LocationMusicData {
				TrackName = "Ingame1",
				IsLooped = false,
				IsExclusive = false,
			};
		}
		#endregion

		/// <summary>
		/// Name constants matching the literals in the accessors and handler attributes. A renamed
		/// node needs both places changed.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B01_Yard";
			public const string TrapArea = "TrapArea";
			public const string CantStepToHOSArea = "CantStepToHOSArea";
			public const string UsePegsArea = "UsePegsArea";
			public const string ExitToRiver = "ExitToRiver";
			public const string ExitToiHOS = "ExitToiHOS";
			public const string ExitToTrap = "ExitToTrap";
			public const string ExitToVaneCU = "ExitToVaneCU";
			public const string VaneArea = "VaneArea";
			public const string ExitToBackyard = "ExitToBackyard";
			public const string ExitToEntrance = "ExitToEntrance";
			public const string FakeExitToRightArea = "FakeExitToRightArea";
			public const string Clover = "Clover";
		}
	}
}
