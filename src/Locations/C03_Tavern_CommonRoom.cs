/*
 * Declares a location with a back exit, two further exits, a ParrotCage tool and a Clover item.
 * All of them are resolved by name from the loaded scene.
 */
using Orange;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C03_Tavern_CommonRoom : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C03_Tavern_CommonRoom/C03_Tavern_CommonRoom.scene"; }
	
		public static class Ids
		{
			public const string Id = "C03_Tavern_CommonRoom";
			public const string ExitBack = "ExitBack";
			public const string ParrotCage = "ParrotCage";
			public const string ExitToArmonicaCU = "ExitToArmonicaCU";
			public const string ExitToBarCU = "ExitToBarCU";
			public const string Clover = "Clover";
		}
		ExitArea ExitBack => this["ExitBack"] as ExitArea;
		/// <summary>
		/// The as cast to Tool means that a ParrotCage child of another type reads as null and does
		/// not throw.
		/// </summary>
		Tool ParrotCage => this["ParrotCage"] as Tool;
		ExitArea ExitToArmonicaCU => this["ExitToArmonicaCU"] as ExitArea;
		ExitArea ExitToBarCU => this["ExitToBarCU"] as ExitArea;
		Item Clover => this["Clover"] as Item;
	}
}
