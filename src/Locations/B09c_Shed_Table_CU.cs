/*
 * Table closeup with a chained plate puzzle. The first plate animation opens the broken and second
 * plate areas, and the glue bottle is revealed, opened and gives a glue brush. Once the plate is
 * glued and the second plate set, the lever is pulled three times, the duster used, the lever
 * released and the sign plate taken as a tool. Each handler disables its area and enables the next
 * only after its animation yield, and three protobuf fields keep the lever count and both plate
 * flags across saves. The closeup counts as complete with SignPlate and Raven_Coin.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using MM6.Gameplay;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B09c_Shed_Table_CU : Location
	{
		public static class Ids
		{
			public const string Id = "B09c_Shed_Table_CU";
			public const string GlueOverallArea = "GlueOverallArea";
			public const string LeverOffArea = "LeverOffArea";
			public const string LeverArea = "LeverArea";
			public const string TakePlateArea = "TakePlateArea";
			public const string OpenedGlueArea = "OpenedGlueArea";
			public const string LidOffArea = "LidOffArea";
			public const string Plate2Area = "Plate2Area";
			public const string BrokenPlateArea = "BrokenPlateArea";
			public const string DusterArea = "DusterArea";
			public const string Plate1Area = "Plate1Area";
			public const string GlueArea = "GlueArea";
			public const string Brush = "Brush";
			public const string BrushGlue = "BrushGlue";
			public const string SignPlate = "SignPlate";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Raven_Coin = "Raven_Coin";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		protected override string GetPath() { return "Locations/Chapter_B/B09c_Shed_Table_CU/B09c_Shed_Table_CU.scene"; }

		// persistent properties

		[ProtoMember(101)]
		int leverTouchCount;

		[ProtoMember(102)]
		bool isPlate2Set;

		[ProtoMember(103)]
		bool isPlate1Glued;

		// Widget shortcuts

		new Area GlueOverallArea { get { return this["GlueOverallArea"] as Area; } }
		new Area LeverOffArea { get { return this["LeverOffArea"] as Area; } }
		new Area LeverArea { get { return this["LeverArea"] as Area; } }
		new Area TakePlateArea { get { return this["TakePlateArea"] as Area; } }
		new Area OpenedGlueArea { get { return this["OpenedGlueArea"] as Area; } }
		new Area LidOffArea { get { return this["LidOffArea"] as Area; } }
		new Area Plate2Area { get { return this["Plate2Area"] as Area; } }
		new Area BrokenPlateArea { get { return this["BrokenPlateArea"] as Area; } }
		new Area DusterArea { get { return this["DusterArea"] as Area; } }
		new Area Plate1Area { get { return this["Plate1Area"] as Area; } }
		new Area GlueArea { get { return this["GlueArea"] as Area; } }
		new Tool Brush { get { return this["Brush"] as Tool; } }
		new Tool BrushGlue { get { return this["BrushGlue"] as Tool; } }
		new Tool SignPlate { get { return this["SignPlate"] as Tool; } }
		new Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		new Item Raven_Coin { get { return this["Raven_Coin"] as Item; } }
		new Area CU { get { return this["CU"] as Area; } }
		new ExitArea Exit { get { return this["Exit"] as ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();

			var cuPlugin = new CloseupPlugin();
			cuPlugin.AddCompletionRequirements(Ids.SignPlate, Ids.Raven_Coin);
			AddPlugin(cuPlugin);

			// GlueArea and Plate1Area stay enabled as the two starting points; the rest open as
			// handlers finish.
			Disable(GlueOverallArea, LidOffArea, OpenedGlueArea, BrokenPlateArea, Plate2Area, LeverArea, DusterArea, LeverOffArea, TakePlateArea);
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			// Recomputed every frame, so GlueOverallArea is usable only while GlueArea is enabled
			// and the cursor holds the tool with id Glue; a Disable call on it elsewhere lasts
			// only until the next update.
			GlueOverallArea.Enabled = GlueArea.Enabled && The.Game.Cursor.Tool != null && The.Game.Cursor.Tool.Id == "Glue";
		}

		/// <summary>
		/// Reachable from either area; disabling GlueArea is what keeps GlueOverallArea off
		/// afterwards, given the per-frame recompute in Update.
		/// </summary>
		[TouchHandler(Ids.GlueArea)]
		[TouchHandler(Ids.GlueOverallArea)]
		IEnumerator<object> GlueAreaTouch()
		{
			Disable(GlueArea);
			Disable(GlueOverallArea);
			yield return Frame["GlueAni"].Play("Appearance");
			Enable(LidOffArea);
		}

		/// <summary>
		/// Opens both the broken plate and the second plate, which can then be finished in either
		/// order.
		/// </summary>
		[TouchHandler(Ids.Plate1Area)]
		IEnumerator<object> Plate1AreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["PlateAni"].Play("Plate01");
			Enable(BrokenPlateArea);
			Enable(Plate2Area);
		}

		[TouchHandler(Ids.Plate2Area)]
		IEnumerator<object> Plate2AreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["PlateAni"]["SecondPlateAni"].Play("Plate02");
			isPlate2Set = true;
			// Whichever of this handler and BrokenPlateAreaTouch finishes second enables the
			// lever, because each sets its own flag and checks the other's.
			if (isPlate1Glued)
				Enable(LeverArea);
		}

		[TouchHandler(Ids.LidOffArea)]
		IEnumerator<object> LidOffAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["GlueAni"].Play("LidAni");
			Enable(OpenedGlueArea);
		}

		[TouchHandler(Ids.OpenedGlueArea)]
		IEnumerator<object> OpenedGlueAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["GlueAni"].Play("Brush");
			// The brush is shown and enabled before TakeTool hands it over.
			BrushGlue.Visible = true;
			Enable(BrushGlue);
			GetPlugin<BehaviourPlugin>().TakeTool(BrushGlue);
		}

		[TouchHandler(Ids.BrokenPlateArea)]
		IEnumerator<object> BrokenPlateAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["PlateAni"].Play("GlueAni");
			isPlate1Glued = true;
			if (isPlate2Set)
				Enable(LeverArea);
		}

		[TouchHandler(Ids.LeverArea)]
		IEnumerator<object> LeverAreaTouch(Area area)
		{
			Disable(area);
			// Incremented before the animation name is built, so touches play Lever1, Lever2,
			// Lever3; the first two re-enable the lever, and after the third only the duster
			// opens.
			++leverTouchCount;
			yield return Frame["PlateAni"].Play("Lever" + leverTouchCount.ToString());
			if (leverTouchCount == 3)
				Enable(DusterArea);
			else
				Enable(area);
		}

		[TouchHandler(Ids.DusterArea)]
		IEnumerator<object> DusterAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["PlateAni"].Play("DusterAni");
			Enable(LeverOffArea);
		}

		[TouchHandler(Ids.LeverOffArea)]
		IEnumerator<object> LeverOffAreaTouch(Area area)
		{
			Disable(area);
			// Lever4 continues the numbering after the three pulls.
			yield return Frame["PlateAni"].Play("Lever4");
			Enable(TakePlateArea);
		}

		/// <summary>
		/// Not a coroutine, so the TakePlate animation starts without waiting and TakeTool runs
		/// right away.
		/// </summary>
		[TouchHandler(Ids.TakePlateArea)]
		void TakePlateAreaTouch(Area area)
		{
			Disable(area);
			SignPlate.Visible = true;
			Enable(SignPlate);
			Frame["PlateAni"].Play("TakePlate");
			GetPlugin<BehaviourPlugin>().TakeTool(SignPlate);
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			// Sets a per-area text for wrong tool use on four of the areas.
			OpenedGlueArea.WrongToolUseBBTText = "[67]I need something to get glue from the bottle.";
			Plate2Area.WrongToolUseBBTText = "[68]The second piece of plate is needed.";
			Plate1Area.WrongToolUseBBTText = "[69]Irving was using this clamp to fix pots he crafted.";
			GlueArea.WrongToolUseBBTText = "[70]It looks like a bottle of glue was here.";
		}
	}
}
