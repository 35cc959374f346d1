/*
 * Binds the chest close-up location to its scene path with three key lookups, for the close button
 * area, the CU area and the exit, each cast with as so a type mismatch yields null.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C05a_Bedroom_Chest_CU : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C05a_Bedroom_Chest_CU";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string CU = "CU";

			public const string Exit = "Exit";
		}

		protected override string GetPath() => "Locations/Chapter_C/C05a_Bedroom_Chest_CU/C05a_Bedroom_Chest_CU.scene";
		Kumquat.Area CloseButtonArea => this["CloseButtonArea"] as Kumquat.Area;
		Kumquat.Area CU => this["CU"] as Kumquat.Area;
		Kumquat.ExitArea Exit => this["Exit"] as Kumquat.ExitArea;
	}
}
