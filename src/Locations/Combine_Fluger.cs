/*
 * Runs a combine screen where an opener tool is used three times on one area. Each use plays the
 * next animation and hands the player one hidden tool through FakeTake. cutIteration tracks the
 * next step and isComplete is set on the third; both are persisted. The third use disables the
 * exit and leaves through CombineLocationPlugin, while leaving earlier adds Vane to the inventory.
 * Hints are switched off during each animation and back on afterwards, and also on entry and
 * leave.
 */
using System.Collections.Generic;
using System.Collections;
using Lime;
using Kumquat;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class Combine_Fluger : Location
	{
		#region MemberwiseCloneable

		/// <summary>
		/// Opener uses handled so far, from 0 to 3; it selects which animation the next use plays.
		/// </summary>
		[ProtoBuf.ProtoMember(101)]
		int cutIteration;
		[ProtoBuf.ProtoMember(102)]
		bool isComplete;
		#endregion




		protected override string GetPath()
		{
			return "Locations/CombineTools/Combine_Fluger/Combine_Fluger.scene";
		}

		public static class Ids
		{
			public const string Id = "Combine_Fluger";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string UseOpenerArea = "UseOpenerArea";
			public const string Equipment01 = "Equipment01";
			public const string Equipment02 = "Equipment02";
			public const string SteelStick = "SteelStick";
			public const string Equipment03 = "Equipment03";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		private Kumquat.Area UseOpenerArea { get { return this[Ids.UseOpenerArea] as Kumquat.Area; } }
		private Kumquat.Tool Equipment01 { get { return this[Ids.Equipment01] as Kumquat.Tool; } }
		private Kumquat.Tool Equipment02 { get { return this[Ids.Equipment02] as Kumquat.Tool; } }
		private Kumquat.Tool SteelStick { get { return this[Ids.SteelStick] as Kumquat.Tool; } }
		private Kumquat.Tool Equipment03 { get { return this[Ids.Equipment03] as Kumquat.Tool; } }
		private Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		private Kumquat.Area Exit { get { return this[Ids.Exit] as Kumquat.Area; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
			AddPlugin(new CombineLocationPlugin());
			
			Disable(Equipment01, Equipment02, Equipment03, SteelStick);
		}

		public override void OnLeave()
		{
			base.OnLeave();
			// Leaving before the third cut adds Vane to the inventory.
			if (!isComplete) {
				The.Game.Inventory.Add("Vane");
			}
			// Hints are set back on at leave as well as on entry, whatever step the cut sequence
			// stopped at.
			MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = false;
		}

		public override void OnEnter()
		{
			base.OnEnter();
			MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = false;
		}

		/// <summary>
		/// Makes a hidden tool visible and enabled at the given widget's position, then passes it
		/// to BehaviourPlugin.TakeTool as if it had been picked up there.
		/// </summary>
		void FakeTake(Kumquat.Tool tool, Lime.Widget widget)
		{
			tool.Visible = true;
			tool.Enabled = true;
			tool.Position = widget.Position;
			GetPlugin<BehaviourPlugin>().TakeTool(tool);
		}

		[TouchHandler(Ids.Exit)]
		void ExitTouch()
		{
			GetPlugin<CombineLocationPlugin>().ExitBack();
		}

		[TouchHandler(Ids.UseOpenerArea)]
		IEnumerator<object> UseOpenerAreaTouch(Kumquat.Area area, Kumquat.Tool tool)
		{
			Disable(area);
			// The three checks test the same value, and it changes only at the end, so one branch
			// runs per use. Example: the first use plays HelmetAni and gives Equipment02, the
			// second ShieldAni and Equipment01, the third SwordAni and Equipment03 and then exits.
			if (cutIteration == 0) {
				MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = true;
				yield return Frame["HelmetAni"].Play("Start");
				MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = false;
				FakeTake(Equipment02, Frame["HelmetAni"]);
				// Reopened so the opener can be used for the next cut.
				Enable(area);
			}
			if (cutIteration == 1) {
				MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = true;
				yield return Frame["ShieldAni"].Play("Start");
				MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = false;
				FakeTake(Equipment01, Frame["ShieldAni"]);
				Enable(area);
			}
			if (cutIteration == 2) {
				MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = true;
				yield return Frame["SwordAni"].Play("Start");
				MM6.Shell.GameScreenHelpers.HintControl.IsHintsOff = false;
				isComplete = true;
				FakeTake(Equipment03, Frame["SwordAni"]);
				// The exit area is disabled before the plugin's ExitBack runs.
				Disable(Exit);
				GetPlugin<CombineLocationPlugin>().ExitBack();
			}
			// After the first two cuts the opener goes back on the cursor, dropping whatever tool
			// the cursor holds first.
			if (cutIteration < 2) {
				if (The.Game.Cursor.Tool != null) {
					GetPlugin<BehaviourPlugin>().DropTool();
				}
				The.Game.Cursor.Tool = tool;
			}
			// Incremented after the step has run, so the persisted value counts completed uses.
			cutIteration ++;
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseOpenerArea.WrongToolUseBBTText = "[87]Some parts of the vane might be usefull.";
		}
	}
}
