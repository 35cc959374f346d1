/*
 * Runs the power-saw closeup as a chain of touch areas. Each handler disables its own area and
 * enables the next once its animation ends: set lever, lever, saw board, then stop lever and
 * ribbon, cut ribbon and take pegs. The lever runs the saw only when the wheel closeup's
 * IsComplete is true. The ribbon can be used only after the stop lever sets isStopped. Taking the
 * pegs sets IsComplete and completes the closeup plugin.
 */
using System.Collections.Generic;
using Kumquat;
using ProtoBuf;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B05a_Backyard_PowerSaw_CU : Location
	{
		/// <summary>
		/// Saved with the location. The stop lever sets it, and both ribbon handlers read it to
		/// choose between the warning and the ribbon sequence.
		/// </summary>
		[ProtoMember(101)]
		bool isStopped;
		/// <summary>
		/// Set when the pegs are taken, which is the closeup's last step.
		/// </summary>
		[ProtoMember(102)]
		public bool IsComplete;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B05a_Backyard_PowerSaw_CU/B05a_Backyard_PowerSaw_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B05a_Backyard_PowerSaw_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CutRibbonArea = "CutRibbonArea";
			public const string UseRibbonArea = "UseRibbonArea";
			public const string SawBoardArea = "SawBoardArea";
			public const string TakePegsArea = "TakePegsArea";
			public const string StopLeverArea = "StopLeverArea";
			public const string SetLeverArea = "SetLeverArea";
			public const string LeverArea = "LeverArea";
			public const string Peg01 = "Peg01";
			public const string Peg02 = "Peg02";
			public const string Peg03 = "Peg03";
			public const string Peg04 = "Peg04";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		Kumquat.Area CutRibbonArea { get { return this[Ids.CutRibbonArea] as Kumquat.Area; } }
		Kumquat.Area UseRibbonArea { get { return this[Ids.UseRibbonArea] as Kumquat.Area; } }
		Kumquat.Area SawBoardArea { get { return this[Ids.SawBoardArea] as Kumquat.Area; } }
		Kumquat.Area TakePegsArea { get { return this[Ids.TakePegsArea] as Kumquat.Area; } }
		Kumquat.Area StopLeverArea { get { return this[Ids.StopLeverArea] as Kumquat.Area; } }
		Kumquat.Area SetLeverArea { get { return this[Ids.SetLeverArea] as Kumquat.Area; } }
		Kumquat.Area LeverArea { get { return this[Ids.LeverArea] as Kumquat.Area; } }
		Kumquat.Tool Peg01 { get { return this[Ids.Peg01] as Kumquat.Tool; } }
		Kumquat.Tool Peg02 { get { return this[Ids.Peg02] as Kumquat.Tool; } }
		Kumquat.Tool Peg03 { get { return this[Ids.Peg03] as Kumquat.Tool; } }
		Kumquat.Tool Peg04 { get { return this[Ids.Peg04] as Kumquat.Tool; } }
		Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		Kumquat.ExitArea Exit { get { return this[Ids.Exit] as Kumquat.ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
			// Every step after the set lever starts disabled, including the four peg tools, which
			// are enabled only once TakePegsArea is touched.
			Disable(
				SawBoardArea,
				StopLeverArea,
				TakePegsArea,
				UseRibbonArea,
				CutRibbonArea,
				LeverArea,
				Peg01, Peg02, Peg03, Peg04);
		}

		[TouchHandler(Ids.SetLeverArea)]
		IEnumerator<object> SetLeverAreaTouch(Kumquat.Area area)
		{
			// Disabling the touched area first keeps its step from being started again while the
			// animation plays; every handler here that runs a step opens this way.
			Disable(area);
			yield return Frame["LeverAni"].Play("Set");
			Enable(LeverArea);
		}

		[TouchHandler(Ids.LeverArea)]
		IEnumerator<object> LeverAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			// Reads the wheel closeup's saved flag. Once it is set, the saw runs and the board
			// becomes usable. Otherwise the lever starts and stops, a line is shown, and the lever
			// is re-enabled for another try.
			if(The.Game.Locations.B05d_Wheel_CU.IsComplete)
			{
				yield return Frame["LocationAni"].Play("Saw");
				Enable(SawBoardArea);
			}
			else
			{
				yield return Frame["LeverAni"].Play("Start");
				yield return Frame["LeverAni"].Play("Stop");
				BBT("[117]I guess the watermill is not working.");
				Enable(area);
			}
		}

		[TouchHandler(Ids.SawBoardArea)]
		IEnumerator<object> SawBoardAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			yield return Frame["LocationAni"].Play("Desk");
			Enable(StopLeverArea);
			Enable(UseRibbonArea);
		}

		[TouchHandler(Ids.StopLeverArea)]
		IEnumerator<object> StopLeverAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			yield return Frame["LocationAni"].Play("Stop");
			isStopped = true;
		}

		[TouchHandler(Ids.UseRibbonArea)]
		IEnumerator<object> UseRibbonAreaTouch(Kumquat.Area area, Kumquat.Tool tool)
		{			
			if(!isStopped)
			{
				yield return UseRibbonAreaWrongTouch(area);
				// Adds the tool's id to the inventory while the area stays enabled, so the same
				// tool can be tried again after the saw is stopped.
				The.Game.Inventory.Add(tool.Id);
			}
			else
			{
				Disable(area);
				// For each of the four ribbon steps, the RibbonDown node is unlinked and
				// reinserted right after the matching OverRibbonLayer node before that step's
				// animation. This changes its place in the node order for that step.
				var ribbonDown = Frame["RibbonDown"];
				ribbonDown.Unlink();
				ribbonDown.InsertToNodesAfter(Frame["OverRibbonLayer01"]);
				yield return Frame["LocationAni"].Play("Ribbon01");
				ribbonDown.Unlink();
				ribbonDown.InsertToNodesAfter(Frame["OverRibbonLayer02"]);
				yield return Frame["LocationAni"].Play("Ribbon02");
				ribbonDown.Unlink();
				ribbonDown.InsertToNodesAfter(Frame["OverRibbonLayer03"]);
				yield return Frame["LocationAni"].Play("Ribbon03");
				ribbonDown.Unlink();
				ribbonDown.InsertToNodesAfter(Frame["OverRibbonLayer04"]);
				yield return Frame["LocationAni"].Play("Ribbon04");
				Enable(CutRibbonArea);
			}
		}

		[TouchWrongHandler(Ids.UseRibbonArea)]
		IEnumerator<object> UseRibbonAreaWrongTouch(Kumquat.Area area)
		{			
			// Before the stop lever is pulled, this plays a voiced warning. After that, it shows
			// the area's wrong-tool text set in InitWrongToolUseBBTs.
			if(!isStopped)
			{
				Say(Voiceover.B05a_TheRotatingBladeIsTooDangerous, "[118]The rotating blade is too dangerous. I still like my fingers attached.");
			}
			else
			{
				BBT(area.WrongToolUseBBTText);
			}
			// Yields once so the handler stays an iterator that the workflow can run.
			yield return 0;
		}

		[TouchHandler(Ids.CutRibbonArea)]
		IEnumerator<object> CutRibbonAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			// Uses the same reordering as the ribbon, except that the Shears node goes just before
			// each UnderShearsLayer node for its cut step.
			var shears = Frame["Shears"];
			shears.Unlink();
			shears.InsertToNodesBefore(Frame["UnderShearsLayer01"]);
			yield return Frame["LocationAni"].Play("Cut01");
			shears.Unlink();
			shears.InsertToNodesBefore(Frame["UnderShearsLayer02"]);
			yield return Frame["LocationAni"].Play("Cut02");
			shears.Unlink();
			shears.InsertToNodesBefore(Frame["UnderShearsLayer03"]);
			yield return Frame["LocationAni"].Play("Cut03");
			shears.Unlink();			
			shears.InsertToNodesBefore(Frame["UnderShearsLayer04"]);
			yield return Frame["LocationAni"].Play("Cut04");			
			Enable(TakePegsArea);
		}

		[TouchHandler(Ids.TakePegsArea)]
		void TakePegsAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			// Not awaited: the pegs are enabled and taken, and the closeup is completed, while
			// TakePegs starts playing.
			Frame["LocationAni"].Play("TakePegs");
			var behaviour = GetPlugin<BehaviourPlugin>();
			Enable(Peg01, Peg02, Peg03, Peg04);
			behaviour.TakeTool(Peg01);
			behaviour.TakeTool(Peg02);
			behaviour.TakeTool(Peg03);
			behaviour.TakeTool(Peg04);
			IsComplete = true;
			this.GetPlugin<CloseupPlugin>().Complete();
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			CutRibbonArea.WrongToolUseBBTText = "[56]The ribbon must be cut.";
			UseRibbonArea.WrongToolUseBBTText = "[57]These pegs are incomplete for marking the way to mansion with them.";
			SawBoardArea.WrongToolUseBBTText = "[58]Saw is pretty sharp.";
			SetLeverArea.WrongToolUseBBTText = "[59]It can be useful, but the lever is missing.";
		}
	}
}
