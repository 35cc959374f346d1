/*
 * Runs the B09b pottery-kiln location. The two plate parts are completion requirements but start
 * disabled, and touching KlinArea unlocks them. The touch handler disables the area and all
 * stones, hides the HUD and plays the TongsAni cutscene with its Skip marker. It then restores the
 * HUD and stones, records WereClayPlateFell and enables both parts.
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
	public sealed class B09b_Shed_PotteryKiln_CU : Location
	{
		/// <summary>
		/// Serialized with protobuf tag 101, so the record that the kiln cutscene has played
		/// survives saves. The shown code only ever sets it to true.
		/// </summary>
		[ProtoMember(101)]
		public bool WereClayPlateFell = false;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B09b_Shed_PotteryKiln_CU/B09b_Shed_PotteryKiln_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B09b_Shed_PotteryKiln_CU";
			public const string KlinArea = "KlinArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string PlatePart01 = "PlatePart01";
			public const string PlatePart02 = "PlatePart02";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Area KlinArea => this[Ids.KlinArea] as Area;
		Area CloseButtonArea => this[Ids.CloseButtonArea] as Area;
		Tool PlatePart01 => this[Ids.PlatePart01] as Tool;
		Tool PlatePart02 => this[Ids.PlatePart02] as Tool;
		Area CU => this[Ids.CU] as Area;
		ExitArea Exit => this[Ids.Exit] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			closeupPlugin.AddCompletionRequirements(Ids.PlatePart01, Ids.PlatePart02);
			AddPlugin(closeupPlugin);
			
			Disable(PlatePart01);
			Disable(PlatePart02);
		}
		
		[TouchHandler(Ids.KlinArea)]
		IEnumerator<object> KlinAreaTouch(Area area)
		{
			Disable(area);

			// The returned stones are kept so EnableAllStones can restore exactly those once the
			// cutscene ends.
			var stones = DisableAllStones();

			The.GameScreen.HUD.Hide();
			
			yield return ShowCutSceneTask(Frame.Play("TongsAni"), Frame.Markers["Skip"], true);
			
			The.GameScreen.HUD.Show();
			
			// Set after the cutscene task returns and the HUD is back, but before the plate parts
			// are enabled.
			WereClayPlateFell = true;
			
			EnableAllStones(stones);
			
			Enable(PlatePart01);
			Enable(PlatePart02);
			
			BBT("[126]That Jack-o-Lantern has surprized me. Why those pumpkins are everywhere?");

		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();

			KlinArea.WrongToolUseBBTText = "[66]Too hot. Washington has just finished this clay plate with his bride's name on it.";
		}
	}
}
