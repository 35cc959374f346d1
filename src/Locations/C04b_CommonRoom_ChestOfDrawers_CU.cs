/*
 * Ties the chest-of-drawers close-up location to its scene path and exposes five scene objects as
 * typed private properties. Each property runs a fresh indexer lookup on every access, because the
 * expression-bodied getters cache nothing.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C04b_CommonRoom_ChestOfDrawers_CU : MM6.Gameplay.Location
	{
		/// <summary>
		/// These constants repeat the keys that the properties below pass as string literals, not
		/// through these constants, so the two lists must be kept in step by hand.
		/// </summary>
		public static class Ids
		{
			public const string Id = "C04b_CommonRoom_ChestOfDrawers_CU";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string CU = "CU";

			public const string Corkscrew01 = "Corkscrew01";

			public const string RussianBorzoi = "RussianBorzoi";

			public const string Exit = "Exit";
		}

		protected override string GetPath() => "Locations/Chapter_C/C04b_CommonRoom_ChestOfDrawers_CU/C04b_CommonRoom_ChestOfDrawers_CU.scene";
		Kumquat.Area CloseButtonArea => this["CloseButtonArea"] as Kumquat.Area;
		Kumquat.Area CU => this["CU"] as Kumquat.Area;
		Kumquat.Item Corkscrew01 => this["Corkscrew01"] as Kumquat.Item;
		Kumquat.Tool RussianBorzoi => this["RussianBorzoi"] as Kumquat.Tool;
		Kumquat.ExitArea Exit => this["Exit"] as Kumquat.ExitArea;
	}
}
