/*
 * Swing close-up whose CloseupPlugin lists Book and Raven_Coin as completion requirements. Its
 * Book and Glasses are the items that the river location's HOSyncPlugin pairs with the BookAni and
 * GlassesAni nodes in the river scene.
 */
using Lime;
using LimeExtensions = Lime.Extensions;
using Kumquat;
using Kumquat.Extensions;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoBuf.ProtoContract]
	public sealed class B03a_River_Swing_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B03a_River_Swing_CU/B03a_River_Swing_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B03a_River_Swing_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Raven_Coin = "Raven_Coin";
			public const string Glasses = "Glasses";
			public const string Book = "Book";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; }}
		private Item Raven_Coin { get { return this["Raven_Coin"] as Item; }}
		private Tool Glasses { get { return this["Glasses"] as Tool; }}
		private Tool Book { get { return this["Book"] as Tool; }}
		private Area CU { get { return this["CU"] as Area; }}
		private ExitArea Exit { get { return this["Exit"] as ExitArea; }}

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			// Glasses is synced to the river scene but is not listed here; only these two ids are
			// required.
			closeupPlugin.AddCompletionRequirements("Book", "Raven_Coin");
			AddPlugin(closeupPlugin);
		}
	}
}
