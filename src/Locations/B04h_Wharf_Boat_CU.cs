/*
 * Drives the boat close-up, where the player fixes a pump, pumps three times to raise the boat and
 * raises the sail. It decides whether the boat is ready by reading flags of the compass and aft
 * close-ups through The.Game.Locations. Initialize disables the compass exit, the pump and the
 * sail area. The fix handler then enables the pump, and the third pump stroke enables the compass
 * exit and the sail area. OnEnter replays animations for progress made in the other two close-ups
 * and queues TryCompleteBoatTask, which the sail handler also queues once IsSailUp is set.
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
	public sealed class B04h_Wharf_Boat_CU : Location
	{
		#region MemberwiseCloneable

		/// <summary>
		/// Set on the third pump stroke; the aft close-up reads it on entry to choose between
		/// showing and hiding its water.
		/// </summary>
		[ProtoBuf.ProtoMember(101)]
		public bool IsBoatRaised;

		[ProtoBuf.ProtoMember(102)]
		public bool IsSailUp;

		[ProtoBuf.ProtoMember(103)]
		public bool IsBoatReady;

		/// <summary>
		/// Pump strokes taken so far, from 0 to 3, persisted with the other flags under member
		/// number 104.
		/// </summary>
		[ProtoBuf.ProtoMember(104)]
		int pumpCounter;
		
		[ProtoBuf.ProtoMember(105)]
		public bool IsPumpFixed;
		#endregion




		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04h_Wharf_Boat_CU/B04h_Wharf_Boat_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04h_Wharf_Boat_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string FixPumpArea = "FixPumpArea";
			public const string PumpArea = "PumpArea";
			public const string ExitToAft = "ExitToAft";
			public const string SinkedBoatBBTArea = "SinkedBoatBBTArea";
			public const string ExitToCompass = "ExitToCompass";
			public const string SetSailArea = "SetSailArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		private Kumquat.Area FixPumpArea { get { return this[Ids.FixPumpArea] as Kumquat.Area; } }
		private Kumquat.Area PumpArea { get { return this[Ids.PumpArea] as Kumquat.Area; } }
		private Kumquat.ExitArea ExitToAft { get { return this[Ids.ExitToAft] as Kumquat.ExitArea; } }
		private Kumquat.Area SinkedBoatBBTArea { get { return this[Ids.SinkedBoatBBTArea] as Kumquat.Area; } }
		private Kumquat.ExitArea ExitToCompass { get { return this[Ids.ExitToCompass] as Kumquat.ExitArea; } }
		private Kumquat.Area SetSailArea { get { return this[Ids.SetSailArea] as Kumquat.Area; } }
		private Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		private Kumquat.ExitArea Exit { get { return this[Ids.Exit] as Kumquat.ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());

			// These three stay off until the pump is fixed and the boat raised; the handlers below
			// enable them in that order.
			Disable(ExitToCompass, PumpArea, SetSailArea);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Each block mirrors a change made in another close-up (the compass cap, then the aft
			// rowlock, paddle and chain) by playing the matching animation in this scene.
			if (CheckFlagOnce("CompassCapOpened", The.Game.Locations.B04j_Wharf_Compass_CU.IsCapOpened)) {
				Frame["CompassAni"].Play("Open");
			}
			if (CheckFlagOnce("RowlockSet", The.Game.Locations.B04i_Wharf_Aft_CU.IsRowlockSet)) {
				Frame["Rowlock"].Play("Visible");
			}
			if (CheckFlagOnce("PaddleSet", The.Game.Locations.B04i_Wharf_Aft_CU.IsPaddleSet)) {
				Frame["Paddle"].Play("Visible");
			}
			if (CheckFlagOnce("ChainUnlocked", The.Game.Locations.B04i_Wharf_Aft_CU.IsChainUnlocked)) {
				Frame["ChainAni"].Play("Open");
			}
			// Queued on every entry, so readiness is rechecked each time the player comes back
			// from work done in the other close-ups.
			Workflow.Add(TryCompleteBoatTask());
		}

		IEnumerator<object> TryCompleteBoatTask()
		{
			// Waits for the scene to show and then polls each frame until this location is
			// current, so the flags are read while the player is here.
			yield return WaitForShowTask();
			while (The.Game.CurrentLocation != this) {
				yield return 0;
			}
			var isCompassSet = The.Game.Locations.B04j_Wharf_Compass_CU.IsCompassSet;
			var isRowlockSet = The.Game.Locations.B04i_Wharf_Aft_CU.IsRowlockSet;
			var isPaddleSet = The.Game.Locations.B04i_Wharf_Aft_CU.IsPaddleSet;
			var isChainUnlocked = The.Game.Locations.B04i_Wharf_Aft_CU.IsChainUnlocked;
			var isSailUp = IsSailUp;
			// All five must be true: compass, rowlock, paddle, chain and sail. If any is false the
			// task ends without effect, and the next entry or sail raise queues it again.
			if (isCompassSet) {
				if (isRowlockSet) {
					if (isPaddleSet) {
						if (isChainUnlocked) {
							if (isSailUp) {
								IsBoatReady = true;
								GetPlugin<CloseupPlugin>().Complete();
							}
						}
					}
				}
			}
		}

		[TouchHandler("FixPumpArea")]
		IEnumerator<object> FixPumpAreaTouch(Kumquat.Area area)
		{
			// Disabled before the animation so the handler cannot start again while the fix plays.
			Disable(area);
			IsPumpFixed = true;
			yield return Frame["PumpAni"].Play("Fix");
			Enable(PumpArea);
		}

		[TouchHandler("PumpArea")]
		IEnumerator<object> PumpAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			// The guard keeps the count at or below 3. Example: at 0 the boat plays Raise01, the
			// counter becomes 1 and the area reopens. At 2 it plays Raise03 and reaches 3, which
			// marks the boat raised, removes the sinking-boat text area and opens the compass exit
			// and sail area.
			if (pumpCounter < 3) {
				// Not awaited, so the boat rises alongside the pump stroke; the marker number is
				// formatted with two digits.
				Frame["BoatAni"].Play("Raise{0:00}", pumpCounter + 1);
				yield return Frame["PumpAni"].Play("PumpOnce");
				pumpCounter++;
				if (pumpCounter == 3) {
					IsBoatRaised = true;
					Disable(SinkedBoatBBTArea);
					Enable(ExitToCompass, SetSailArea);
				} else {
					Enable(area);
				}
			}
		}

		[TouchHandler("SetSailArea")]
		IEnumerator<object> SetSailAreaTouch(Kumquat.Area area)
		{
			Disable(area);
			// Waits for the raise animation, then starts the looping one without waiting.
			yield return Frame["ClothAni"].Play("SailAni");
			Frame["ClothAni"].Play("SailLoop");
			IsSailUp = true;
			// Rechecks readiness now that the sail flag is set.
			Workflow.Add(TryCompleteBoatTask());
		}

		[TouchHandler(Ids.SinkedBoatBBTArea)]
		void SinkedBoatBBTAreaTouch()
		{
			BBT("[112]The boat is about to drown, I can't get in it."); 
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			FixPumpArea.WrongToolUseBBTText = "[49]The pump is missing a handle.";
			SetSailArea.WrongToolUseBBTText = "[50]Boat needs a sail.";
		}
	}
}
