/*
 * Runs the wharf scene. Initialize pairs two items with closeup locations and disables most
 * widgets. OnEnter reads state fields of several closeup locations and replays their effects on
 * this frame. Touch handlers then open the scene in stages: DarkManArea opens the boat, bridge,
 * beaver and statue exits and the clover. The statue area opens once the rope is removed, and the
 * ghost talk then opens the shears and the rose exit. When the boat closeup is complete, a task
 * fades to black and changes to C00_Boat.
 */
using System.Collections.Generic;
using System.Linq;
using Lime;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;
using Goal = MM6.Gameplay.GoalHelpers.Goal;

namespace MM6.Locations
{
	/// <summary>
	/// The ProtoMember tags 101 to 103 below identify saved progress, so they must stay unique and
	/// unchanged for existing saves to load.
	/// </summary>
	[ProtoContract]
	public sealed class B04_Wharf : Location
	{
		/// <summary>
		/// Touch handler attributes use these keys, while the shortcut properties repeat the same
		/// names as literals, so a rename must change both.
		/// </summary>
		public static class Ids
		{
			public const string Id = "B04_Wharf";
			public const string TalkToGhost = "TalkToGhost";
			public const string DarkManArea = "DarkManArea";
			public const string ExitBack = "ExitBack";
			public const string Cloth = "Cloth";
			public const string StatueArea = "StatueArea";
			public const string ExitToGloveArea = "ExitToGloveArea";
			public const string ExitToBoat = "ExitToBoat";
			public const string ExitToRose = "ExitToRose";
			public const string ExitToScarecrowCU = "ExitToScarecrowCU";
			public const string ExitToBeaverCU = "ExitToBeaverCU";
			public const string ExitToTreesCU = "ExitToTreesCU";
			public const string ExitToPostsCU = "ExitToPostsCU";
			public const string ExitToBridgeCU = "ExitToBridgeCU";
			public const string ExitToStatue = "ExitToStatue";
			public const string Pruning_Shears = "Pruning_Shears";
			public const string Clover = "Clover";
		}

		protected override string GetPath() { return "Locations/Chapter_B/B04_Wharf/B04_Wharf.scene"; }

		// persistent properties

		[ProtoMember(101)]
		public bool IsGirlTalked;

		/// <summary>
		/// Set by StatueAreaTouch before the ghost animation is awaited.
		/// </summary>
		[ProtoMember(102)]
		public bool IsStatueRevealed;

		[ProtoMember(103)]
		public bool IsStatueArmChanged;

		// Widget shortcuts

		new Area TalkToGhost { get { return this["TalkToGhost"] as Area; } }
		/// <summary>
		/// Each shortcut looks its widget up by name on every access, and the as cast yields null
		/// if the widget has another type.
		/// </summary>
		new Area DarkManArea { get { return this["DarkManArea"] as Area; } }
		new ExitArea ExitBack { get { return this["ExitBack"] as ExitArea; } }
		new Tool Cloth { get { return this["Cloth"] as Tool; } }
		new Area StatueArea { get { return this["StatueArea"] as Area; } }
		new ExitArea ExitToGloveArea { get { return this["ExitToGloveArea"] as ExitArea; } }
		new ExitArea ExitToBoat { get { return this["ExitToBoat"] as ExitArea; } }
		new ExitArea ExitToRose { get { return this["ExitToRose"] as ExitArea; } }
		new ExitArea ExitToScarecrowCU { get { return this["ExitToScarecrowCU"] as ExitArea; } }
		new ExitArea ExitToBeaverCU { get { return this["ExitToBeaverCU"] as ExitArea; } }
		new ExitArea ExitToTreesCU { get { return this["ExitToTreesCU"] as ExitArea; } }
		new ExitArea ExitToPostsCU { get { return this["ExitToPostsCU"] as ExitArea; } }
		new ExitArea ExitToBridgeCU { get { return this["ExitToBridgeCU"] as ExitArea; } }
		new ExitArea ExitToStatue { get { return this["ExitToStatue"] as ExitArea; } }
		new Tool Pruning_Shears { get { return this["Pruning_Shears"] as Tool; } }
		new Item Clover { get { return this["Clover"] as Item; } }

		public override void Initialize()
		{
			base.Initialize();

			// The glove pairing uses different names on each side, while the plank uses the same
			// name in both places.
			var hoSyncPlugin = new HOSyncPlugin();
			hoSyncPlugin.SyncItem<B04c_Wharf_Bridge_CU>("WoodPlank", "WoodPlank");
			hoSyncPlugin.SyncItem<B04b_Wharf_Statue2_CU>("GloveGroup", "SantaGlove");
			AddPlugin(hoSyncPlugin);

			// Only DarkManArea and ExitBack stay enabled here; the rest are enabled later by touch
			// handlers and OnEnter checks.
			Disable(
				Cloth, ExitToPostsCU, Pruning_Shears, StatueArea, ExitToGloveArea, TalkToGhost,
				ExitToRose, ExitToScarecrowCU, ExitToBoat, ExitToTreesCU, ExitToBridgeCU,
				ExitToBeaverCU, ExitToStatue, Clover
			);
		}

		public override void OnEnter()
		{
			base.OnEnter();

			// Each check passes a public state field of another closeup under its own key and
			// applies the matching change to this frame.
			if (CheckFlagOnce("PlateInserted", The.Game.Locations.B04a_Wharf_Statue1_CU.IsPlateInserted))
				Frame["SteelAni"].Play("Opened");

			// Removing the rope in the first statue closeup is what makes the statue touchable
			// here.
			if (CheckFlagOnce("RopeRemoved", The.Game.Locations.B04a_Wharf_Statue1_CU.IsRopeRemoved))
			{
				Frame["RopeAni"].Play("Hide");
				Enable(StatueArea);
			}

			if (CheckFlagOnce("BeaverFree", The.Game.Locations.B04e_Wharf_Cage_CU.IsComplete))
			{
				Frame["CageAni"].Play("Fall");
				Enable(ExitToScarecrowCU);
			}

			if (CheckFlagOnce("BarrelRemoved", The.Game.Locations.B04c_Wharf_Bridge_CU.IsBarrelRemoved))
				Frame["Barrel"].Visible = false;

			if (CheckFlagOnce("RowlockSet", The.Game.Locations.B04i_Wharf_Aft_CU.IsRowlockSet))
				Frame["BoatRowlockAni"].Play("Show");

			if (CheckFlagOnce("PaddleSet", The.Game.Locations.B04i_Wharf_Aft_CU.IsPaddleSet))
				Frame["BoatPaddleAni"].Play("Show");

			if (CheckFlagOnce("ChainUnlocked", The.Game.Locations.B04i_Wharf_Aft_CU.IsChainUnlocked))
				Frame["BoatLockAni"].Play("Hide");

			if (CheckFlagOnce("BoatRaised", The.Game.Locations.B04h_Wharf_Boat_CU.IsBoatRaised))
				Frame["BoatGroup"].Play("Idle");

			if (CheckFlagOnce("SailUp", The.Game.Locations.B04h_Wharf_Boat_CU.IsSailUp))
				Frame["ClothAni"].Play("Idle");

			if (CheckFlagOnce("PumpSet", The.Game.Locations.B04h_Wharf_Boat_CU.IsPumpFixed))
				Frame["PumpAni"].Play("Show");

			// Boat completion comes from the boat closeup's plugin rather than a field, and starts
			// the task that leaves this location.
			if (CheckFlagOnce("BoatDone", The.Game.Locations.B04h_Wharf_Boat_CU
				.GetPlugin<CloseupPlugin>().IsComplete))
			{
				Workflow.Add(BoatDoneTask());
			}

			if (CheckFlagOnce("RoseSet", The.Game.Locations.B04k_Wharf_Roses_CU.IsRoseSet))
				Workflow.Add(MoveStatueArmsTask());
		}

		/// <summary>
		/// The flag is set before the arm animation is awaited, and the glove exit opens only after
		/// that yield resumes.
		/// </summary>
		IEnumerator<object> MoveStatueArmsTask()
		{
			IsStatueArmChanged = true;
			yield return Frame["StatueHandsAni"].Play("Change");
			Enable(ExitToGloveArea);
		}

		IEnumerator<object> BoatDoneTask()
		{
			Widget blackScreen = null;

			Music = new LocationMusicData {
				TrackName = "IrvingUnderscore",
				IsLooped = true,
				IsExclusive = true,
			};
			WantMusic(false);
			DisableAllStones();

			Widget rop = Frame["Rop"];
			rop.Play("Flow");
			Marker markerFadeOut = rop.GetMarker("StartFadeOut");
			// Polls each frame until the marker is passed; if Rop stops running before reaching
			// it, the loop also ends and the fade starts anyway.
			for (bool isFadeOut = false; rop.IsRunning && !isFadeOut; isFadeOut = rop.WereMarkerPassed(markerFadeOut))
				yield return null;

			blackScreen = Frame["BackBlack"];
			blackScreen.Opacity = 0;
			blackScreen.Visible = true;
			// Adds delta * 0.5 per update and clamps at 1, so the fade lasts until deltas sum to
			// 2; with delta 0.016 each update adds 0.008.
			UpdateHandler fadeInHandler = delta => {
				float opacity = blackScreen.Opacity;
				opacity += delta * 0.5f;
				if (opacity > 1)
					opacity = 1;
				blackScreen.Opacity = opacity;
			};
			Frame.Updating += fadeInHandler;
			// Waits until the clamp has brought opacity to 1, then detaches the handler before
			// changing location.
			for (; blackScreen.Opacity < 1; )
				yield return null;
			Frame.Updating -= fadeInHandler;

			The.Game.ChangeLocation("C00_Boat");
		}

		IEnumerator<object> DelayedSinkBoatTask()
		{
			// Wait sink moveiment before boat will disappear.
			yield return 2f;
			Frame["BoatGroup"].Play("Water");
		}

		#region BBT phrases

		/// <summary>
		/// DisableAllStones returns the stones it switched off, and EnableAllStones restores just
		/// those after the ghost animation.
		/// </summary>
		[TouchHandler(Ids.StatueArea)]
		IEnumerator<object> StatueAreaTouch(Area area)
		{
			Disable(area);

			var disabledStones = DisableAllStones();

			IsStatueRevealed = true;
			Enable(Cloth);

			GetPlugin<BehaviourPlugin>().TakeTool(Cloth);
			yield return Frame["LocationAni"].Play("Ghost");

			EnableAllStones(disabledStones);
			Enable(TalkToGhost);
		}

		/// <summary>
		/// The goals change only after the statue hides and WaitForClickTask(3) returns; the shears
		/// and rose exit open last.
		/// </summary>
		[TouchHandler(Ids.TalkToGhost)]
		IEnumerator<object> TalkToGhostTouch(Area area)
		{
			Disable(area);

			IsGirlTalked = true;

			var stones = DisableAllStones();
			The.GameScreen.HUD.Hide();

			yield return ShowCutSceneTask(
				Frame["Cutscene"].Play("Start"),
				Frame["Cutscene"].Markers["Skip"],
				isSkipButtonRequires: true
			);

			The.GameScreen.HUD.Show();

			Say(Voiceover.B04_Player_IllDoItPoorSoul, "[113]I'll do it, poor soul. Perhaps I can find a trail inside his mansion.");

			yield return Frame["StatueAni"].Play("Hide");

			yield return WaitForClickTask(3);
			The.Game.Goals.SetCompleted(Goal.FindOutWhatIsUnderTheTarp);
			The.Game.Goals.Set(Goal.GetInsideTheMansion);

			EnableAllStones(stones);
			Enable(Pruning_Shears);
			Enable(ExitToRose);
		}

		/// <summary>
		/// Starts the sequence: plays the barrel cutscene, lights the statue glow, opens five
		/// widgets and then sets the tarp goal that TalkToGhostTouch later completes.
		/// </summary>
		[TouchHandler(Ids.DarkManArea)]
		IEnumerator<object> DarkManAreaTouch(Area area)
		{
			Disable(area);

			var stones = DisableAllStones();
			The.GameScreen.HUD.Hide();

			Say(Voiceover.B04_Player_StopRightThere, "[114]Stop right there! You can't get away from me!");

			yield return WaitForClickTask(3);
			Frame["BoatGroup"].Play("Water");

			yield return ShowCutSceneTask(
				Frame.Play("Barrel"),
				Frame.Markers["Skip"],
				isSkipButtonRequires: true
			);

			Frame["StatueAni"]["GlowAni"].Play("Start");

			BBT("[116]What is the mystical helper under the tarp? How can I recognize that?");

			The.GameScreen.HUD.Show();
			EnableAllStones(stones);
			Enable(ExitToBoat, ExitToBridgeCU, ExitToBeaverCU, ExitToStatue, Clover);

			yield return WaitForClickTask(3);

			The.Game.Goals.Set(Goal.FindOutWhatIsUnderTheTarp);
		}

		#endregion BBT phrases

		/// <summary>
		/// Adds no wharf-specific wrong-tool texts.
		/// </summary>
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
		}

		/// <summary>
		/// Replaces the default music with none; BoatDoneTask assigns its own track.
		/// </summary>
		protected override void InitDefaultMusic()
		{
			Music = null;
		}
	}
}
