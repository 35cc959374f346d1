/*
 * Binds the shield close-up location to its scene path and exposes a close button area, a CU area,
 * an exit and one Item. All four are looked up by key on each access and cast with as, so a type
 * mismatch gives null.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C04f_CommonRoom_Shield_CU : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C04f_CommonRoom_Shield_CU";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string Dagger = "Dagger";

			public const string CU = "CU";

			public const string Exit = "Exit";
		}

		protected override string GetPath() => "Locations/Chapter_C/C04f_CommonRoom_Shield_CU/C04f_CommonRoom_Shield_CU.scene";
		Kumquat.Area CloseButtonArea => this["CloseButtonArea"] as Kumquat.Area;
		Kumquat.Item Dagger => this["Dagger"] as Kumquat.Item;
		Kumquat.Area CU => this["CU"] as Kumquat.Area;
		Kumquat.ExitArea Exit => this["Exit"] as Kumquat.ExitArea;
	}
}
