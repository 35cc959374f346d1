/*
 * Shelf closeup in the shed whose CloseupPlugin lists the Glue and LongRibbon widgets as its
 * completion requirements; the shed pairs these same two items with its own.
 */
using Kumquat;
using Lime;
using MM6.Gameplay;
using ProtoBuf;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B09a_Shed_Shelf_CU : Location
	{
		public static class Ids
		{
			public const string Id = "B09a_Shed_Shelf_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Glue = "Glue";
			public const string LongRibbon = "LongRibbon";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		protected override string GetPath() { return "Locations/Chapter_B/B09a_Shed_Shelf_CU/B09a_Shed_Shelf_CU.scene"; }

		// Widget shortcuts

		new Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		new Tool Glue { get { return this["Glue"] as Tool; } }
		new Tool LongRibbon { get { return this["LongRibbon"] as Tool; } }
		new Area CU { get { return this["CU"] as Area; } }
		new ExitArea Exit { get { return this["Exit"] as ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();

			var cuPlugin = new CloseupPlugin();
			// The ids come from Ids, so renaming a widget in the scene means changing the constant
			// too.
			cuPlugin.AddCompletionRequirements(Ids.Glue, Ids.LongRibbon);
			AddPlugin(cuPlugin);
		}
	}
}
