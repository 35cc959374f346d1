/*
 * Builds the B03c river-trough location. The closeup plugin gets BleachBrush and Equipment06 as
 * completion requirements, and BleachBrush starts disabled. Touching UseBrushArea disables that
 * area, waits for the BrushAni "Start" animation, then enables and shows BleachBrush and passes it
 * to the behaviour plugin's TakeTool. In the shown code, that touch is the only way the brush
 * becomes enabled.
 */
using System.Collections.Generic;
using Kumquat;
using MM6;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B03c_River_Trough_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B03c_River_Trough_CU/B03c_River_Trough_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B03c_River_Trough_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string UseBrushArea = "UseBrushArea";
			public const string BleachBrush = "BleachBrush";
			public const string Equipment06 = "Equipment06";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Area CloseButtonArea => this[Ids.CloseButtonArea] as Area;
		Area UseBrushArea => this[Ids.UseBrushArea] as Area;
		Tool BleachBrush => this[Ids.BleachBrush] as Tool;
		Tool Equipment06 => this[Ids.Equipment06] as Tool;
		Area CU => this[Ids.CU] as Area;
		ExitArea Exit => this[Ids.Exit] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			closeupPlugin.AddCompletionRequirements(Ids.BleachBrush, Ids.Equipment06);
			AddPlugin(closeupPlugin);
			
			// Stays disabled until UseBrushAreaTouch enables it after the animation, so the tool
			// cannot be reached before the brush scene plays.
			Disable(BleachBrush);
		}

		[TouchHandler(Ids.UseBrushArea)]
		IEnumerator<object> UseBrushAreaTouch(Area area)
		{
			// Disabled before the yield, so the area is already off while the animation runs.
			Disable(area);

			yield return Frame["BrushAni"].Play("Start");
			
			Enable(BleachBrush);
			BleachBrush.Visible = true;
			GetPlugin<BehaviourPlugin>().TakeTool(BleachBrush);
		}
		
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();

			UseBrushArea.WrongToolUseBBTText = "[44]This soapy water might help with consolidated mud.";
		}
	}
}
