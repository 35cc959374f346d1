/*
 * Maps the door close-up location to its scene file and exposes two areas, one tool and an exit,
 * each found by key and cast with as, which gives null on a type mismatch.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C04d_CommonRoom_Door_CU : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "C04d_CommonRoom_Door_CU";

			public const string CloseButtonArea = "CloseButtonArea";

			public const string Screwdriver01 = "Screwdriver01";

			public const string CU = "CU";

			public const string Exit = "Exit";
		}

		/// <summary>
		/// This is the same path that the matching MM6.Scenes class loads into its Frame.
		/// </summary>
		protected override string GetPath() => "Locations/Chapter_C/C04d_CommonRoom_Door_CU/C04d_CommonRoom_Door_CU.scene";
		Kumquat.Area CloseButtonArea => this["CloseButtonArea"] as Kumquat.Area;
		Kumquat.Tool Screwdriver01 => this["Screwdriver01"] as Kumquat.Tool;
		Kumquat.Area CU => this["CU"] as Kumquat.Area;
		Kumquat.ExitArea Exit => this["Exit"] as Kumquat.ExitArea;
	}
}
