/*
 * Ties the carpet close-up location to its scene path and exposes two Items, Map and ShovelHandle,
 * alongside the usual close button area, CU area and exit. Each is looked up by key and cast with
 * as on every access.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C05b_Bedroom_Carpet_СU : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C05b_Bedroom_Carpet_СU";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string Map = "Map";

			public const string ShovelHandle = "ShovelHandle";

			public const string CU = "CU";

			public const string Exit = "Exit";
		}

		protected override string GetPath() => "Locations/Chapter_C/C05b_Bedroom_Carpet_CU/C05b_Bedroom_Carpet_СU.scene";
		Kumquat.Area CloseButtonArea => this["CloseButtonArea"] as Kumquat.Area;
		Kumquat.Item Map => this["Map"] as Kumquat.Item;
		Kumquat.Item ShovelHandle => this["ShovelHandle"] as Kumquat.Item;
		Kumquat.Area CU => this["CU"] as Kumquat.Area;
		Kumquat.ExitArea Exit => this["Exit"] as Kumquat.ExitArea;
	}
}
