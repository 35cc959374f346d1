/*
 * Runs the aft close-up of the boat, where the rowlock, paddle and boat key are applied. Each
 * handler disables its area, plays an animation and then sets a persisted flag that the boat
 * close-up reads. The paddle area starts disabled and is enabled by the rowlock handler. The
 * close-up completes through CloseupPlugin once both the paddle and chain flags are true, checked
 * after those two handlers and on every state refresh.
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
	public sealed class B04i_Wharf_Aft_CU : Location
	{
		#region MemberwiseCloneable

		[ProtoBuf.ProtoMember(101)]
		public bool IsRowlockSet;

		[ProtoBuf.ProtoMember(102)]
		public bool IsPaddleSet;

		[ProtoBuf.ProtoMember(103)]
		public bool IsChainUnlocked;
		#endregion




		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04i_Wharf_Aft_CU/B04i_Wharf_Aft_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04i_Wharf_Aft_CU";
			public const string UseRowlockArea = "UseRowlockArea";
			public const string UsePaddleArea = "UsePaddleArea";
			public const string UseBoatKeyArea = "UseBoatKeyArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Kumquat.Area UseRowlockArea { get { return this[Ids.UseRowlockArea] as Kumquat.Area; } }
		private Kumquat.Area UsePaddleArea { get { return this[Ids.UsePaddleArea] as Kumquat.Area; } }
		private Kumquat.Area UseBoatKeyArea { get { return this[Ids.UseBoatKeyArea] as Kumquat.Area; } }
		private Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		private Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		private Kumquat.ExitArea Exit { get { return this[Ids.Exit] as Kumquat.ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
			// The paddle can be used only after the rowlock handler enables this area.
			Disable(UsePaddleArea);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Reflects the pumping done in the boat close-up: the water is hidden once that
			// close-up has raised the boat.
			if (The.Game.Locations.B04h_Wharf_Boat_CU.IsBoatRaised) {
				Frame["WaterAni"].Play("Hide");
			} else {
				Frame["WaterAni"].Play("Show");
			}
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			// Completion is checked on each state refresh as well as after the paddle and key
			// handlers.
			CheckCompletion();
		}

		void CheckCompletion()
		{
			// The rowlock is not tested here because the paddle area is enabled only by the
			// rowlock handler, after IsRowlockSet has been set.
			if (IsPaddleSet && IsChainUnlocked) {
				GetPlugin<CloseupPlugin>().Complete();
			}
		}

		[TouchHandler("UseRowlockArea")]
		IEnumerator<object> UseRowlockAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			yield return Frame["RowlockAni"].Play("Start");
			// Flags are set only after their animation finishes.
			IsRowlockSet = true;
			Enable(UsePaddleArea);
		}

		[TouchHandler("UsePaddleArea")]
		IEnumerator<object> UsePaddleAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			yield return Frame["PaddleAni"].Play("Act");
			IsPaddleSet = true;
			CheckCompletion();
		}

		[TouchHandler("UseBoatKeyArea")]
		IEnumerator<object> UseBoatKeyAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			yield return Frame["ChainAni"].Play("Act");
			IsChainUnlocked = true;
			CheckCompletion();
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseRowlockArea.WrongToolUseBBTText = "[51]Rawlock is missing.";
			UsePaddleArea.WrongToolUseBBTText = "[52]The paddle is missing.";
			UseBoatKeyArea.WrongToolUseBBTText = "[53]If I ever want to sail on this boat I definetely would need a key.";
		}
	}
}
