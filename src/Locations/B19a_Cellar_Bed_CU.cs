/*
 * Sets up the bed close-up with a CloseupPlugin that requires the Lady item for completion, and
 * starts with the BlueCandle tool disabled. The cellar scene syncs both of these items by id
 * through its HOSyncPlugin.
 */
using Lime;
using Kumquat;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class B19a_Cellar_Bed_CU : Location
	{
		#region MemberwiseCloneable

		#endregion




		protected override string GetPath()
		{
			return "Locations/Chapter_B/B19a_Cellar_Bed_CU/B19a_Cellar_Bed_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B19a_Cellar_Bed_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string BlueCandle = "BlueCandle";
			public const string Lady = "Lady";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		private Kumquat.Tool BlueCandle { get { return this[Ids.BlueCandle] as Kumquat.Tool; } }
		private Kumquat.Tool Lady { get { return this[Ids.Lady] as Kumquat.Tool; } }
		private Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		private Kumquat.ExitArea Exit { get { return this[Ids.Exit] as Kumquat.ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			var plugin = new CloseupPlugin();
			// Only Lady is listed, so taking BlueCandle is not needed to complete this close-up.
			plugin.AddCompletionRequirements("Lady");
			AddPlugin(plugin);
			Disable(BlueCandle);
		}
	}
}
