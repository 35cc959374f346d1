/*
 * Drives the river scene. Initialize links two items with the swing close-up and locks four exits.
 * OnEnter reads state stored on other locations (the net close-up, the wharf, the boat close-up
 * and the view close-up), replays the matching animations and queues tasks. Taking the net starts
 * the ducklings run, which opens three exits and sets IsDucksRun; any later leave then queues a
 * step that puts all twelve ducklings in their End pose. Once the view close-up has been visited,
 * the spyglass is returned if missing and its area enabled, and touching that area opens the view
 * close-up.
 */
using System;
using System.Collections.Generic;
using Lime;
using Kumquat;
using Kumquat.Extensions;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class B03_River : Location
	{
		/// <summary>
		/// Serialized under protobuf tag 101, so the tag must stay fixed for stored data to read
		/// back; DucklingsRunTask sets it and OnLeave reads it.
		/// </summary>
		[ProtoBuf.ProtoMember(101)]
		public bool IsDucksRun;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B03_River/B03_River.scene";
		}

		public static class Ids
		{
			public const string Id = "B03_River";
			public const string ExitBack = "ExitBack";
			public const string ExitToViewCU = "ExitToViewCU";
			public const string ExitToThroughCU = "ExitToThroughCU";
			public const string ExitToNetCU = "ExitToNetCU";
			public const string ExitToSwingCU = "ExitToSwingCU";
			public const string UseSpyglassArea = "UseSpyglassArea";
			public const string DucklingsBBTArea = "DucklingsBBTArea";
			public const string ExitToWarf = "ExitToWarf";
			public const string Clover = "Clover";
		}

		private ExitArea ExitBack { get { return this["ExitBack"] as ExitArea; }}
		private ExitArea ExitToViewCU { get { return this["ExitToViewCU"] as ExitArea; }}
		private ExitArea ExitToThroughCU { get { return this["ExitToThroughCU"] as ExitArea; }}
		private ExitArea ExitToNetCU { get { return this["ExitToNetCU"] as ExitArea; }}
		private ExitArea ExitToSwingCU { get { return this["ExitToSwingCU"] as ExitArea; }}
		private Area UseSpyglassArea { get { return this["UseSpyglassArea"] as Area; }}
		private Area DucklingsBBTArea { get { return this["DucklingsBBTArea"] as Area; }}
		private ExitArea ExitToWarf { get { return this["ExitToWarf"] as ExitArea; }}
		private Item Clover { get { return this["Clover"] as Item; }}

		public override void Initialize()
		{
			base.Initialize();
			var hoSyncPlugin = new HOSyncPlugin();
			// Each call pairs a node here with an item of the swing close-up: BookAni with Book
			// and GlassesAni with Glasses.
			hoSyncPlugin.SyncItem<B03a_River_Swing_CU>("BookAni", "Book");
			hoSyncPlugin.SyncItem<B03a_River_Swing_CU>("GlassesAni", "Glasses");
			AddPlugin(hoSyncPlugin);

			// Nothing in this class enables ExitToViewCU again; the view close-up is reached by
			// UseSpyglassAreaTouch passing that exit straight to ChangeLocation.
			Disable(ExitToSwingCU, ExitToThroughCU, ExitToWarf, ExitToViewCU);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Each block replays a change made in another location, keyed by a local flag name
			// passed to CheckFlagOnce together with that location's field.
			if (CheckFlagOnce("IsLeftPegTaken", The.Game.Locations.B03b_River_Net_CU.IsLeftPegTaken)) {
				Frame["LeftPegAni"].Play("Hide");
			}
			if (CheckFlagOnce("IsRightPegTaken", The.Game.Locations.B03b_River_Net_CU.IsRightPegTaken)) {
				Frame["RightPegAni"].Play("Hide");
			}
			// Only the net check also queues DucklingsRunTask, which is what opens the further
			// exits.
			if (CheckFlagOnce("IsNetTaken", The.Game.Locations.B03b_River_Net_CU.IsNetTaken)) {
				Frame["NetAni"].Play("Hide");
				Workflow.Add(DucklingsRunTask());
			}
			if (CheckFlagOnce("StatueRevealed", The.Game.Locations.B04_Wharf.IsStatueRevealed)) {
				Frame["StatueAni"].Play("Hide");
			}
			// Both statue checks drive StatueAni; when both pass on one entry, Arm is played after
			// Hide.
			if (CheckFlagOnce("StatueArmChanged", The.Game.Locations.B04_Wharf.IsStatueArmChanged)) {
				Frame["StatueAni"].Play("Arm");
			}
			if (CheckFlagOnce("BoatUp", The.Game.Locations.B04h_Wharf_Boat_CU.IsBoatRaised)) {
				Frame["BoatAni"].Play("Up");
			}
			if (CheckFlagOnce("SailUp", The.Game.Locations.B04h_Wharf_Boat_CU.IsSailUp)) {
				Frame["BoatAni"].Play("SailOn");
			}
			// Checked directly on every entry rather than through CheckFlagOnce, so
			// ReturnSpyglassTask is queued on each visit once the view close-up is visited.
			if (The.Game.Locations.B03d_River_View_CU.IsVisited)
			{
				Workflow.Add(ReturnSpyglassTask());
			}
		}

		public override void OnLeave()
		{
			base.OnLeave();
			// Because the flag is serialized, this also runs on leaves in later visits, not only
			// right after the run.
			if (IsDucksRun) {
				Workflow.Add(FinalizeDucklingsRunTask());
			}
		}

		#region Handlers
		/// <summary>
		/// Waits on WaitForShowTask, then grants a Spyglass built from the warehouse entry only
		/// when the inventory has no tool of that name, and enables the area in either case.
		/// </summary>
		IEnumerator<object> ReturnSpyglassTask()
		{
			yield return WaitForShowTask();
			var spyglassId = "Spyglass";
			if (!The.Game.Inventory.ToolNames.Contains(spyglassId)) {
				var spyglass = The.Warehouse[spyglassId].DeepCloneFast<Tool>();
				The.Game.Visualizer.TakeTool(spyglass);
			}
			Enable(UseSpyglassArea);
		}

		IEnumerator<object> SeeLightsTask()
		{
			yield return WaitForShowTask();
			Say(
				Voiceover.B03_ThereIsALanternLits,
				"[45]There is a lantern lits on the opposite side of the river. How can I see this view closely?"
			);
		}

		IEnumerator<object> DucklingsRunTask()
		{
			Disable(DucklingsBBTArea);
			// Set before the run animation starts, so the flag is already true while that
			// animation plays.
			IsDucksRun = true;
			yield return Frame["DucklingAni"].Play("Run");
			// Opens three of the four exits disabled in Initialize; ExitToViewCU is left out.
			Enable(ExitToSwingCU, ExitToThroughCU, ExitToWarf);
		}

		IEnumerator<object> FinalizeDucklingsRunTask()
		{
			// Yields 0.3f before the loop; the {0:00} pattern pads i to two digits, so i from 1 to
			// 12 gives Duckling01 through Duckling12.
			yield return 0.3f;
			for (var i = 1; i <= 12; ++i) {
				Frame["Duckling{0:00}", i].Play("End");
			}
			yield return 0;
		}

		[TouchHandler(Ids.DucklingsBBTArea)]
		private void DucklingsBBTAreaTouch()
		{
			BBT("[110]I'm afraid to step on any of these tiny little ducks.");
		}

		[TouchHandler(Ids.UseSpyglassArea)]
		IEnumerator<object> UseSpyglassAreaTouch(Area area)
		{
			// The area is disabled before the transition, and ExitToViewCU is handed to
			// ChangeLocation even though Initialize left it disabled.
			Disable(area);
			Frame["ViewCUAni"].Play("Start");
			The.Game.ChangeLocation(ExitToViewCU);
			yield return 2.5f;
		}
		#endregion

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseSpyglassArea.WrongToolUseBBTText = "[45]There is a lantern lits on the opposite side of the river. How can I see this view closely?";
		}
	}
}
