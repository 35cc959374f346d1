/*
 * Declares a location with two exits, three items and a RopeLadder tool. Each is found by name in
 * the scene GetPath points to, and the property strings match the Ids constants.
 */
using Orange;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C02_Tavern : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C02_Tavern/C02_Tavern.scene"; }
	
		public static class Ids
		{
			public const string Id = "C02_Tavern";
			public const string ExitBack = "ExitBack";
			public const string ExitToKiteCU = "ExitToKiteCU";
			public const string Dog = "Dog";
			public const string Bottle = "Bottle";
			public const string RopeLadder = "RopeLadder";
			public const string Clover = "Clover";
		}
		ExitArea ExitBack => this["ExitBack"] as ExitArea;
		ExitArea ExitToKiteCU => this["ExitToKiteCU"] as ExitArea;
		Item Dog => this["Dog"] as Item;
		Item Bottle => this["Bottle"] as Item;
		/// <summary>
		/// RopeLadder is cast to Tool, so a child with this name of any other type yields null
		/// here.
		/// </summary>
		Tool RopeLadder => this["RopeLadder"] as Tool;
		Item Clover => this["Clover"] as Item;
	}
}
