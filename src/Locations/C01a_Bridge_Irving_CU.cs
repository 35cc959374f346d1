/*
 * Declares a location whose scene has a close button area, a CU area and an exit. Each is looked
 * up by name and cast with as, so a missing child gives null, and the Ids strings repeat those
 * names.
 */
using Orange;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C01a_Bridge_Irving_CU : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C01a_Bridge_Irving_CU/C01a_Bridge_Irving_CU.scene"; }
	
		public static class Ids
		{
			public const string Id = "C01a_Bridge_Irving_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}
		Area CloseButtonArea => this["CloseButtonArea"] as Area;
		Area CU => this["CU"] as Area;
		ExitArea Exit => this["Exit"] as ExitArea;
	}
}
