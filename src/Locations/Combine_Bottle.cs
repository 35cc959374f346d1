/*
 * Binds the bottle-combining location to its scene path and exposes one Tool, looked up by key and
 * cast with as.
 */
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class Combine_Bottle : MM6.Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "Combine_Bottle";

			public const string OpenedBottle = "OpenedBottle";
		}

		protected override string GetPath() => "Locations/CombineTools/Combine_Bottle/Combine_Bottle.scene";
		Kumquat.Tool OpenedBottle => this["OpenedBottle"] as Kumquat.Tool;
	}
}
