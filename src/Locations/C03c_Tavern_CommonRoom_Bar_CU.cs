/*
 * Declares a location with a close button area, a CU area, an exit and two items, Bottle and
 * Cookies. Each is found by name and cast with as.
 */
using Orange;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C03c_Tavern_CommonRoom_Bar_CU : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C03c_Tavern_CommonRoom_Bar_CU/C03c_Tavern_CommonRoom_Bar_CU.scene"; }
	
		public static class Ids
		{
			public const string Id = "C03c_Tavern_CommonRoom_Bar_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
			public const string Bottle = "Bottle";
			public const string Cookies = "Cookies";
		}
		Area CloseButtonArea => this["CloseButtonArea"] as Area;
		Area CU => this["CU"] as Area;
		ExitArea Exit => this["Exit"] as ExitArea;
		/// <summary>
		/// Bottle also appears in C02_Tavern, but each accessor looks only in its own location.
		/// </summary>
		Item Bottle => this["Bottle"] as Item;
		Item Cookies => this["Cookies"] as Item;
	}
}
