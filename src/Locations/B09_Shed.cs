/*
 * Shed location that pairs the ribbon and glue items with the shelf closeup through an
 * HOSyncPlugin. On entry it mirrors results from other closeups in its own frame: a finished front
 * carousel puzzle plays the carousel's Done animation, and a fallen clay plate in the pottery kiln
 * shows the first pot broken.
 */
using Kumquat;
using Lime;
using MM6.Gameplay;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B09_Shed : Location
	{
		public static class Ids
		{
			public const string Id = "B09_Shed";
			public const string ExitBack = "ExitBack";
			public const string ExitToTable = "ExitToTable";
			public const string ExitToKiln = "ExitToKiln";
			public const string ExitToShelf = "ExitToShelf";
			public const string Equipment04 = "Equipment04";
			public const string Clover = "Clover";
		}

		protected override string GetPath() { return "Locations/Chapter_B/B09_Shed/B09_Shed.scene"; }

		// Widget shortcuts

		new ExitArea ExitBack { get { return this["ExitBack"] as ExitArea; } }
		new ExitArea ExitToTable { get { return this["ExitToTable"] as ExitArea; } }
		new ExitArea ExitToKiln { get { return this["ExitToKiln"] as ExitArea; } }
		new ExitArea ExitToShelf { get { return this["ExitToShelf"] as ExitArea; } }
		new Tool Equipment04 { get { return this["Equipment04"] as Tool; } }
		new Item Clover { get { return this["Clover"] as Item; } }

		public override void Initialize()
		{
			base.Initialize();

			var hoSyncPlugin = new HOSyncPlugin();
			// LongRibbon in the shelf closeup is paired with the name Ribbon here, while Glue uses
			// the same name on both sides.
			hoSyncPlugin.SyncItem<B09a_Shed_Shelf_CU>("Ribbon", "LongRibbon");
			hoSyncPlugin.SyncItem<B09a_Shed_Shelf_CU>("Glue", "Glue");
			AddPlugin(hoSyncPlugin);
		}

		public override void OnEnter()
		{
			base.OnEnter();

			if (CheckFlagOnce("PuzzleComplete", The.Game.Locations.B10b_Shed_Carousel_Front_CU.IsComplete))
				Frame["CarouselAni"].Play("Done");

			if (CheckFlagOnce("WereClayPlateFell", The.Game.Locations.B09b_Shed_PotteryKiln_CU.WereClayPlateFell))
				Frame["PotAni1"].Play("Broken");
		}
	}
}
