/*
 * Lantern close-up. It attaches only a CloseupPlugin whose completion is tied to two named nodes.
 */
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B12a_Entrance_Lantern_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B12a_Entrance_Lantern_CU/B12a_Entrance_Lantern_CU.scene";
		}

		Tool CanOpener { get { return this["CanOpener"] as Tool; } }
		Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		Item Raven_Coin { get { return this["Raven_Coin"] as Item; } }
		Area CU { get { return this["CU"] as Area; } }
		ExitArea Exit { get { return this["Exit"] as ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			var plugin = new CloseupPlugin();
			// These names match the node names in Ids. B12_Entrance also syncs the CanOpener node
			// with its own CanOpenerAni.
			plugin.AddCompletionRequirements("CanOpener", "Raven_Coin");
			AddPlugin(plugin);
		}

		public static class Ids
		{
			public const string Id = "B12a_Entrance_Lantern_CU";
			public const string CanOpener = "CanOpener";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Raven_Coin = "Raven_Coin";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
	}
}
