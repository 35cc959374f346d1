/*
 * Runs the cellar scene, which links items to the bed and chest close-ups through HOSyncPlugin. It
 * opens a chest lid once the chest puzzle location reports IsComplete. The lid sequence is queued
 * from OnEnter and replaces the plain chest exit with the close-up exit.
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
	public sealed class B19_Cellar : Location
	{
		#region MemberwiseCloneable

		#endregion




		protected override string GetPath()
		{
			return "Locations/Chapter_B/B19_Cellar/B19_Cellar.scene";
		}

		public static class Ids
		{
			public const string Id = "B19_Cellar";
			public const string ExitBack = "ExitBack";
			public const string ExitToBed = "ExitToBed";
			public const string ExitToChest = "ExitToChest";
			public const string ExitToChest_CU = "ExitToChest_CU";
			public const string Clover = "Clover";
			public const string Boot = "Boot";
		}

		private Kumquat.ExitArea ExitBack { get { return this[Ids.ExitBack] as Kumquat.ExitArea; } }
		private Kumquat.ExitArea ExitToBed { get { return this[Ids.ExitToBed] as Kumquat.ExitArea; } }
		private Kumquat.ExitArea ExitToChest { get { return this[Ids.ExitToChest] as Kumquat.ExitArea; } }
		private Kumquat.ExitArea ExitToChest_CU { get { return this[Ids.ExitToChest_CU] as Kumquat.ExitArea; } }
		private Kumquat.Item Clover { get { return this[Ids.Clover] as Kumquat.Item; } }
		private Kumquat.Tool Boot { get { return this[Ids.Boot] as Kumquat.Tool; } }

		public override void Initialize()
		{
			base.Initialize();
			var syncPlugin = new HOSyncPlugin();
			// Four item pairs are registered here, two with the bed close-up and two with the
			// chest close-up.
			syncPlugin.SyncItem<B19a_Cellar_Bed_CU>("LadyAni", "Lady");
			syncPlugin.SyncItem<B19a_Cellar_Bed_CU>("Candle", "BlueCandle");
			syncPlugin.SyncItem<B19b_Cellar_Chest_CU>("Ribbon", "BronzeRose");
			syncPlugin.SyncItem<B19b_Cellar_Chest_CU>("Hose", "PumpHandle");
			AddPlugin(syncPlugin);
			// Stays off until the lid sequence has finished opening the chest.
			Disable(ExitToChest_CU);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			if (CheckFlagOnce("PZComplete", The.Game.Locations.B20_Cellar_Chest_PZ.IsComplete)) {
				Workflow.Add(OpenLidTask());
			}
		}

		IEnumerator<object> OpenLidTask()
		{
			// The plain chest exit is turned off before any animation; the close-up exit takes its
			// place only after Lid02Ani finishes.
			Disable(ExitToChest);
			// Both start without waiting; the task then waits for the scene to show before playing
			// and awaiting the second lid.
			Frame["PZAni"].Play("Done");
			Frame["LidAni"].Play("Open");
			yield return WaitForShowTask();
			yield return Frame["Lid02Ani"].Play("Open");
			Enable(ExitToChest_CU);
		}
	}
}
