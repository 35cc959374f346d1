/*
 * Maps the street location to its scene path and exposes four exits, each read through the indexer
 * and cast to ExitArea with as, so a key holding another type gives null.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class D01_LondonStreet : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "D01_LondonStreet";

			public const string ExitToLondonStreet2 = "ExitToLondonStreet2";

			public const string ExitToCloaca = "ExitToCloaca";

			public const string ExitToBulletinBoardCU = "ExitToBulletinBoardCU";

			public const string ExitToShowCaseCU = "ExitToShowCaseCU";
		}

		/// <summary>
		/// The Scenes class D01_LondonStreet loads this same path into its Frame.
		/// </summary>
		protected override string GetPath() => "Locations/Chapter_D/D01_LondonStreet/D01_LondonStreet.scene";
		Kumquat.ExitArea ExitToLondonStreet2 => this["ExitToLondonStreet2"] as Kumquat.ExitArea;
		Kumquat.ExitArea ExitToCloaca => this["ExitToCloaca"] as Kumquat.ExitArea;
		Kumquat.ExitArea ExitToBulletinBoardCU => this["ExitToBulletinBoardCU"] as Kumquat.ExitArea;
		Kumquat.ExitArea ExitToShowCaseCU => this["ExitToShowCaseCU"] as Kumquat.ExitArea;
	}
}
