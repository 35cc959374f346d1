/*
 * Builds the B04g wharf-posts location: it loads its scene by path and adds a closeup plugin with
 * no completion requirements. CloseButtonArea, CU and Exit are looked up by id through the
 * location indexer on each access.
 */
using Kumquat;
using MM6;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B04g_Wharf_Posts_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04g_Wharf_Posts_CU/B04g_Wharf_Posts_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04g_Wharf_Posts_CU";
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
			var closeupPlugin = new CloseupPlugin();
			AddPlugin(closeupPlugin);
		}
	}
}
