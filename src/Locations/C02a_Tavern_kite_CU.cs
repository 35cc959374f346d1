/*
 * Declares a location whose scene holds a PirateKey tool, a close button area, a CU area and an
 * exit. Each is fetched by name and cast with as, so an absent child yields null.
 */
using Orange;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C02a_Tavern_kite_CU : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C02a_Tavern_kite_CU/C02a_Tavern_kite_CU.scene"; }
	
		public static class Ids
		{
			public const string Id = "C02a_Tavern_kite_CU";
			public const string PirateKey = "PirateKey";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		/// <summary>
		/// The literal here must stay equal to Ids.PirateKey, because the accessor does not read
		/// the constant.
		/// </summary>
		Tool PirateKey => this["PirateKey"] as Tool;
		Area CloseButtonArea => this["CloseButtonArea"] as Area;
		Area CU => this["CU"] as Area;
		ExitArea Exit => this["Exit"] as ExitArea;
	}
}
