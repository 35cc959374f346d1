/*
 * Defines a close-up location that loads the chest scene from a fixed path and exposes its named
 * nodes as typed accessors. Initialize registers a close-up plugin with three required objects. On
 * the first entry, the base first-enter task runs before the player's line is spoken.
 */
using System.Collections.Generic;
using Kumquat;
using Lime;
using MM6.Gameplay;
using MM6.Scenes;
using ProtoBuf;
namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B19b_Cellar_Chest_CU : Location
	{
		protected override string GetPath()
		{
			return "Locations/Chapter_B/B19b_Cellar_Chest_CU/B19b_Cellar_Chest_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B19b_Cellar_Chest_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string BronzeRose = "BronzeRose";
			public const string PumpHandle = "PumpHandle";
			public const string Raven_Coin = "Raven_Coin";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		/// <summary>
		/// Each accessor looks the node up by id on every access, and it yields null when that node
		/// is of another type, because it uses an as cast.
		/// </summary>
		Area CloseButtonArea => this["CloseButtonArea"] as Area;
		Tool BronzeRose => this["BronzeRose"] as Tool;
		Tool PumpHandle => this["PumpHandle"] as Tool;
		Item Raven_Coin => this["Raven_Coin"] as Item;
		Area CU => this["CU"] as Area;
		ExitArea Exit => this["Exit"] as ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			var plugin = new Gameplay.LocationPlugins.CloseupPlugin();
			// These are the same node ids that the BronzeRose, PumpHandle and Raven_Coin accessors
			// read.
			plugin.AddCompletionRequirements("BronzeRose", "PumpHandle", "Raven_Coin");
			AddPlugin(plugin);
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			Say(Voiceover.B19b_Player_HmmmTheEnchantedSoldier, "[141]Hmmm... The Enchanted Soldier certainly has a peculiar notion about making a fortune.");
		}
	}
}
