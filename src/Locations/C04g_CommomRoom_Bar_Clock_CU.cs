/*
 * Maps this clock close-up location to its scene path and exposes only the close button area, the
 * CU area and the exit. The Id keeps the CommomRoom spelling that the path and class name also
 * use.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C04g_CommomRoom_Bar_Clock_CU : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C04g_CommomRoom_Bar_Clock_CU";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string CU = "CU";

			public const string Exit = "Exit";
		}

		protected override string GetPath() => "Locations/Chapter_C/C04g_CommomRoom_Bar_Clock_CU/C04g_CommomRoom_Bar_Clock_CU.scene";
		Kumquat.Area CloseButtonArea => this["CloseButtonArea"] as Kumquat.Area;
		Kumquat.Area CU => this["CU"] as Kumquat.Area;
		Kumquat.ExitArea Exit => this["Exit"] as Kumquat.ExitArea;
	}
}
