/*
 * Ties a location class to its scene path and exposes four of its scene objects under string ids,
 * which are read through the base indexer.
 */
namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class C01_Bridge : MM6.Gameplay.Location
	{
		protected override string GetPath() { return "Locations/Chapter_C/C01_Bridge/C01_Bridge.scene"; }

		public static class Ids
		{
			public const string Id = "C01_Bridge";
			public const string ExitToTavern = "ExitToTavern";
			public const string Shovel = "Shovel";
			public const string Dog = "Dog";
			public const string Clover = "Clover";
		}

		/// <summary>
		/// Each read looks the object up again, and 'as' yields null instead of throwing when the
		/// object found is not of the expected type.
		/// </summary>
		private Kumquat.ExitArea ExitToTavern { get { return this[Ids.ExitToTavern] as Kumquat.ExitArea; } }
		private Kumquat.Tool Shovel { get { return this[Ids.Shovel] as Kumquat.Tool; } }
		private Kumquat.Tool Dog { get { return this[Ids.Dog] as Kumquat.Tool; } }
		private Kumquat.Item Clover { get { return this[Ids.Clover] as Kumquat.Item; } }

		public C01_Bridge() { }
	}
}
