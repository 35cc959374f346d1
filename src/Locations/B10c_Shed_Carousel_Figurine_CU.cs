/*
 * A plain closeup of the carousel figurine that loads its scene and adds only the closeup plugin,
 * with no puzzle or saved state of its own. The Ids constants name the nodes the private accessors
 * look up.
 */
using Lime;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;
using Node = Lime.Node;
using Widget = Lime.Widget;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B10c_Shed_Carousel_Figurine_CU : Location
	{
		public static class Ids
		{
			public const string Id = "B10c_Shed_Carousel_Figurine_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B10c_Shed_Carousel_Figurine_CU/B10c_Shed_Carousel_Figurine_CU.scene";
		}

		private Area CloseButtonArea => this["CloseButtonArea"] as Area;
		private Area CU => this["CU"] as Area;
		private ExitArea Exit => this["Exit"] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();

			CloseupPlugin closeupPlugin = new CloseupPlugin();
			AddPlugin(closeupPlugin);
		}
	}
}
