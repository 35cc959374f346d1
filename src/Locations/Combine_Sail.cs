/*
 * Runs a closeup puzzle that turns a net, fabric, sewing set, egg and pick into a sail. Each touch
 * handler reads or advances the saved stage, plays an animation and then enables the area for the
 * next step, so the steps go fabric, sewing set, egg twice, then pick. If the sail was not
 * finished, OnLeave gives the used items back.
 */
using Lime;
using Kumquat;
using System.Collections.Generic;
using ProtoBuf;
using MM6.Scenes;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
namespace MM6.Locations
{
	[ProtoContract]
	public sealed class Combine_Sail : Location
	{
		/// <summary>
		/// Saved with the location; once it is true, OnLeave returns no items.
		/// </summary>
		[ProtoMember (101)]
		bool isComplete;
		/// <summary>
		/// Saved puzzle progress; the protobuf tags 101 and 102 must stay unchanged for saved games
		/// to load.
		/// </summary>
		[ProtoMember (102)]
		public completeStage stage = completeStage.netIsPool;
		protected override string GetPath() => "Locations/CombineTools/Combine_Sail/Combine_Sail.scene";
		#region STONES
			/// <summary>
			/// Each accessor looks its node up on every call and casts with as, so a node of
			/// another type gives null.
			/// </summary>
			Tool NeedlePick => this [Ids.NeedlePick] as Tool;
			Tool IncompleteSail => this [Ids.IncompleteSail] as Tool;
			Tool Sail => this [Ids.Sail] as Tool;
			Area CloseButtonArea => this [Ids.CloseButtonArea] as Area;
			Area UsePickArea => this [Ids.UsePickArea] as Area;
			Area UseEggArea => this [Ids.UseEggArea] as Area;
			Area UseSewingSetArea => this [Ids.UseSewingSetArea] as Area;
			Area UseFabricArea => this [Ids.UseFabricArea] as Area;
			Area CU => this [Ids.CU] as Area;
			Area Exit => this [Ids.Exit] as Area;
		#endregion

		public override void Initialize ()
		{
			base.Initialize ();
			AddPlugin (new CloseupPlugin ());
			AddPlugin (new CombineLocationPlugin {
				IsAreasRequirementsIgnored = true
			});
			// Only the fabric step starts open; the handlers enable the later areas one by one.
			Disable (new [] { UseSewingSetArea, UsePickArea });
			Disable (new [] { UseEggArea });
		}

		public override void OnLeave ()
		{
			base.OnLeave ();
			// Example: leaving at needleIsReady returns the sewing set and the incomplete sail and
			// rolls the stage back to netWereWraped, while leaving at netIsPool returns only the
			// net.
			if (!isComplete) {
				if (stage >= completeStage.netWereWraped) {
					// Undoes the sewing-set step: the set is returned, its area requires it again
					// and reopens, the egg and pick areas close and the egg animation rewinds to
					// frame 0.
					if (stage > completeStage.netWereWraped) {
						The.Game.Inventory.Add ("SewingSet");
						stage = completeStage.netWereWraped;
						UseSewingSetArea.RequiredToolsString = "SewingSet";
						Disable (new [] { UseEggArea });
						Disable (new [] { UsePickArea });
						Enable (new [] { UseSewingSetArea });
						Frame ["EggAni"].IsRunning = false;
						Frame ["EggAni"].AnimationFrame = 0;
					}
					The.Game.Inventory.Add ("IncompleteSail");
					return;
				}
				The.Game.Inventory.Add ("Net");
			}
		}

		[TouchHandler ("Exit")]
		void ExitTouch () => GetPlugin<CombineLocationPlugin>().ExitBack();
		/// <summary>
		/// Used tools 'needle' and 'pick'.
		/// </summary>
		[TouchHandler (Ids.UsePickArea)]
		IEnumerator<object> UsePickAreaTouch (Area area)
		{
			// first eggStageAni is hidden
			Frame ["EggAni"].Play ("Hide");
			// join 'Pick' with 'Needle' and then the needle is pulled up to the sail
			yield return Frame ["NeedleAni"].Play ("Start");
			isComplete = true;
			Disable (new [] { Exit });
			The.Game.Inventory.Add (Ids.Sail);
			GetPlugin<CombineLocationPlugin>().ExitBack();
		}
		/// <summary>
		/// Used tool 'egg'
		/// </summary>
		[TouchHandler (Ids.UseEggArea)]
		IEnumerator<object> UseEggAreaTouch (Area area)
		{
			// The area stays closed while its animation plays, so repeated taps can't start a
			// second step.
			Disable (new [] { area });
			switch (stage) {
				case completeStage.eggIsReady:
					{
						// TakeNeedle
						yield return Frame ["EggMaskGroup"].Play ("Needle");
						stage = completeStage.needleIsReady;
						break;
					}
				case completeStage.needleIsReady:
					{
						// TakeSpool
						yield return Frame ["EggMaskGroup"].Play ("Spool");
						stage = completeStage.spoolIsReady;
						Enable (new [] { UsePickArea });
						break;
					}
				default:
					break;
			}
			// The area reopens for the second egg use but stays closed once the spool is ready,
			// which leaves the pick as the next step.
			if (stage != completeStage.spoolIsReady) {
				Enable (new [] { area });
			}
		}
		/// <summary>
		/// Used tool 'sewingSet' 
		/// </summary>
		[TouchHandler (Ids.UseSewingSetArea)]
		IEnumerator<object> UseSewingSetAreaTouch (Area area)
		{
			Disable (new [] { area });
			switch (stage) {
				case completeStage.netWereWraped:
					{
						// egg (as holder) is appearing for case holding needs in her
						yield return Frame ["EggAni"].Play ("Show");
						stage = completeStage.eggIsReady;
						// The sewing-set area is not reopened here; OnLeave enables it again when
						// it rolls the stage back.
						Enable (new [] { UseEggArea });
						break;
					}
				default:
					break;
			}
		}
		/// <summary>
		/// Used tools 'net' and 'fabric'.
		/// </summary>
		[TouchHandler ("UseFabricArea")]
		IEnumerator<object> UseFabricAreaTouch (Area area)
		{
			Disable (new [] { area });
			// Each yield waits for its animation, so the stage changes only after both have
			// played.
			yield return Frame ["NetAni"].Play ("Start");
			yield return Frame ["FabricAni"].Play ("Start");
			stage = completeStage.netWereWraped;
			Enable (new [] { UseSewingSetArea });
		}
		protected override void InitWrongToolUseBBTs ()
		{
			base.InitWrongToolUseBBTs ();
			UseSewingSetArea.WrongToolUseBBTText = "[89]I need to fix the edge of cloth.";
			UseFabricArea.WrongToolUseBBTText = "[90]This net can be good basis for sail.";
		}

		/// <summary>
		/// Declaration order is the puzzle order; OnLeave compares stages with &gt;= and &gt;, so
		/// inserting a value shifts which items it returns.
		/// </summary>
		public enum completeStage
		{
			netIsPool,
			netWereWraped,
			eggIsReady,
			needleIsReady,
			spoolIsReady,
			needleInHand
		}

		public static class Ids
		{
			public const string Id = "Combine_Sail";
			public const string NeedlePick = "NeedlePick";
			public const string IncompleteSail = "IncompleteSail";
			public const string Sail = "Sail";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string UsePickArea = "UsePickArea";
			public const string UseEggArea = "UseEggArea";
			public const string UseSewingSetArea = "UseSewingSetArea";
			public const string UseFabricArea = "UseFabricArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
	}
}
