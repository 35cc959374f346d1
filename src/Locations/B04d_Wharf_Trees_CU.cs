/*
 * Builds the B04d wharf-trees location with a closeup plugin that has no completion requirements.
 * On every entry it may replay cage animations, based on state read from the B04e_Wharf_Cage_CU
 * location. Each check goes through CheckFlagOnce under its own key, WereCellOpened or BeaverFree.
 * The key is paired with that location's current value.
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
	public sealed class B04d_Wharf_Trees_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04d_Wharf_Trees_CU/B04d_Wharf_Trees_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04d_Wharf_Trees_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Area CloseButtonArea => this[Ids.CloseButtonArea] as Area;
		Area CU => this[Ids.CU] as Area;
		ExitArea Exit => this[Ids.Exit] as ExitArea;
		
		public override void Initialize()
		{
			base.Initialize();
			
			AddPlugin(new CloseupPlugin());
			
		}
		
		public override void OnEnter()
		{
			base.OnEnter();
			
			if (CheckFlagOnce("WereCellOpened", The.Game.Locations.B04e_Wharf_Cage_CU.WereCellOpened))
			{
				Frame["CageAni"].Play("Open");
			}			
			
			// Checked after the WereCellOpened branch. On an entry where both pass, the "Open"
			// clip is started first, then "Freedom" on the same CageAni node, then the frame's
			// "Fall" animation.
			if (CheckFlagOnce("BeaverFree", The.Game.Locations.B04e_Wharf_Cage_CU.IsComplete))
			{
				Frame["CageAni"].Play("Freedom");
				Frame.Play("Fall");
			}				
		}

		IEnumerator<object> CompleteCUTask()
		{
			yield return 1f;
			
			GetPlugin<CloseupPlugin>().Complete();
			TryExitBack();
		}
	}
}
