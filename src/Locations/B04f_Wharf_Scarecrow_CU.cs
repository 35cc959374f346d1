/*
 * Builds the B04f scarecrow location on the wharf. Its only behaviour is a closeup plugin whose
 * completion requirements are the Bucket and Stalk tools and the Raven_Coin item. There are no
 * touch handlers or entry logic here.
 */
using Kumquat;
using MM6;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B04f_Wharf_Scarecrow_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04f_Wharf_Scarecrow_CU/B04f_Wharf_Scarecrow_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B04f_Wharf_Scarecrow_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Bucket = "Bucket";
			public const string Raven_Coin = "Raven_Coin";
			public const string Stalk = "Stalk";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Area CloseButtonArea => this[Ids.CloseButtonArea] as Area;
		Tool Bucket => this[Ids.Bucket] as Tool;
		Item Raven_Coin => this[Ids.Raven_Coin] as Item;
		Tool Stalk => this[Ids.Stalk] as Tool;
		Area CU => this[Ids.CU] as Area;
		ExitArea Exit => this[Ids.Exit] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new CloseupPlugin();
			// Raven_Coin is typed as Item rather than Tool, yet it goes in the same list because
			// the requirements are given as id strings, not objects.
			closeupPlugin.AddCompletionRequirements(Ids.Bucket, Ids.Stalk, Ids.Raven_Coin);
			AddPlugin(closeupPlugin);
		}
	}
}
