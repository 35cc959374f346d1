/*
 * Links this close-up location to its scene file and exposes four named scene objects. Each one is
 * fetched through the inherited indexer and cast with as, so an object of the wrong type yields
 * null rather than an exception.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C01b_Bridge_Treasures_CU : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C01b_Bridge_Treasures_CU";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string Casket = "Casket";

			public const string CU = "CU";

			public const string Exit = "Exit";
		}

		protected override string GetPath() => "Locations/Chapter_C/C01b_Bridge_Treasures_CU/C01b_Bridge_Treasures_CU.scene";
		Kumquat.Area CloseButtonArea => this["CloseButtonArea"] as Kumquat.Area;
		Kumquat.Tool Casket => this["Casket"] as Kumquat.Tool;
		Kumquat.Area CU => this["CU"] as Kumquat.Area;
		Kumquat.ExitArea Exit => this["Exit"] as Kumquat.ExitArea;
	}
}
