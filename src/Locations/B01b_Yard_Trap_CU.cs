/*
 * Trap close-up whose saved IsTrapDisengaged flag is read by B01_Yard.OnEnter to open the backyard
 * route. The close-up completes once the scoop is taken and the plank is used, whichever happens
 * last.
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
	public sealed class B01b_Yard_Trap_CU : Location
	{
		/// <summary>
		/// Saved under protobuf tag 101 and read by B01_Yard on each entry.
		/// </summary>
		[ProtoMember(101)]
		public bool IsTrapDisengaged;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B01b_Yard_Trap_CU/B01b_Yard_Trap_CU.scene";
		}

		Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		Tool Scoop { get { return this["Scoop"] as Tool; } }
		Area UsePlankArea { get { return this["UsePlankArea"] as Area; } }
		Area CU { get { return this["CU"] as Area; } }
		ExitArea Exit { get { return this["Exit"] as ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			var plugin = new CloseupPlugin();
			AddPlugin(plugin);
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			// Covers the order where the plank was used first and the scoop is taken later.
			if (Scoop.IsTaken && IsTrapDisengaged) {
				this.GetPlugin<CloseupPlugin>().Complete();
			}
		}

		[TouchHandler("UsePlankArea")]
		IEnumerator<object> UsePlankAreaTouch(Area area)
		{
			IsTrapDisengaged = true;
			Disable(area);
			yield return Frame.Play("Plank");
			// Covers the other order: the scoop is already taken, so using the plank completes the
			// close-up here.
			if (Scoop.IsTaken) {
				this.GetPlugin<CloseupPlugin>().Complete();
			}
		}

		#region Misc
		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UsePlankArea.WrongToolUseBBTText = "[31]I can cross the trap if I find something to cover it.";
		}
		#endregion

		public static class Ids
		{
			public const string Id = "B01b_Yard_Trap_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Scoop = "Scoop";
			public const string UsePlankArea = "UsePlankArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
	}
}
