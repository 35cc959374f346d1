/*
 * Declares a location with a back exit and a Turtle item. Both are found by name in the scene at
 * the GetPath path and cast with as, so a missing or mistyped child gives null.
 */
using Orange;
using ProtoBuf;
using Kumquat;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class C01b_Bridge_Flowers_PZ : Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C01b_Bridge_Flowers_PZ/C01b_Bridge_Flowers_PZ.scene"; }
	
		public static class Ids
		{
			public const string Id = "C01b_Bridge_Flowers_PZ";
			public const string ExitBack = "ExitBack";
			public const string Turtle = "Turtle";
		}
		ExitArea ExitBack => this["ExitBack"] as ExitArea;
		Item Turtle => this["Turtle"] as Item;
	}
}
