/*
 * The right cabinet closeup's plugin counts as complete only when both its Spyglass and its
 * Raven_Coin requirements are met. The left cabinet reads that state to decide its own completion.
 */
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B17d_Museum_Cabinet_Right_CU : Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "B17d_Museum_Cabinet_Right_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Raven_Coin = "Raven_Coin";
			public const string Spyglass = "Spyglass";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B17d_Museum_Cabinet_Right_CU/B17d_Museum_Cabinet_Right_CU.scene";
		}


		Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		Item Raven_Coin { get { return this["Raven_Coin"] as Item; } }
		Tool Spyglass { get { return this["Spyglass"] as Tool; } }
		Area CU { get { return this["CU"] as Area; } }
		ExitArea Exit { get { return this["Exit"] as ExitArea; } }


		public override void Initialize()
		{
			base.Initialize();
			var closeupPlugin = new MM6.Gameplay.LocationPlugins.CloseupPlugin();
			// Both ids must match node names in the scene, because the same ids are used for the
			// node lookups above.
			closeupPlugin.AddCompletionRequirements(Ids.Spyglass, Ids.Raven_Coin);
			AddPlugin(closeupPlugin);
		}

	}
}
