/*
 * Declares the powder combine screen: its scene path and the ids of its close button area and
 * PowderOpened tool, with accessors that look each node up by id. It adds no plugins or handlers
 * of its own.
 */
using Lime;
using Kumquat;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class Combine_Powder : Location
	{
		#region MemberwiseCloneable

		#endregion




		protected override string GetPath()
		{
			return "Locations/CombineTools/Combine_Powder/Combine_Powder.scene";
		}

		public static class Ids
		{
			public const string Id = "Combine_Powder";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string PowderOpened = "PowderOpened";
		}

		private Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		private Kumquat.Tool PowderOpened { get { return this[Ids.PowderOpened] as Kumquat.Tool; } }
	}
}
