/*
 * Mansion entrance. It opens its door once the warriors puzzle close-up reports completion, and
 * gives out the Rawlock tool after the lamp keeper is tapped. IsDoorOpened is saved and read by
 * B01_Yard.OnEnter to show the door open there as well. An HOSyncPlugin pairs nodes here with
 * items in the warriors and lantern locations.
 */
using System.Collections;
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B12_Entrance : Location
	{
		[ProtoMember(101)]
		public bool IsDoorOpened;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B12_Entrance/B12_Entrance.scene";
		}

		ExitArea ExitInside { get { return this["ExitInside"] as ExitArea; } }
		ExitArea ExitToWarriors { get { return this["ExitToWarriors"] as ExitArea; } }
		ExitArea ExitToLantern { get { return this["ExitToLantern"] as ExitArea; } }
		ExitArea ExitBack { get { return this["ExitBack"] as ExitArea; } }
		Area LampKeeperArea { get { return this["LampKeeperArea"] as Area; } }
		Tool Rawlock { get { return this["Rawlock"] as Tool; } }
		Tool Equipment07 { get { return this["Equipment07"] as Tool; } }
		Item Clover { get { return this["Clover"] as Item; } }

		public override void Initialize()
		{
			base.Initialize();
			var plugin = new HOSyncPlugin();
			plugin.SyncItem<B13_Entrance_Warriors_PZ>("Pants", "Equipment05");
			plugin.SyncItem<B12a_Entrance_Lantern_CU>("CanOpenerAni", "CanOpener");
			AddPlugin(plugin);
			// The inside exit and Rawlock stay off until OnEnter and LampKeeperAreaTouch enable
			// them.
			Disable(ExitInside);
			Disable(Rawlock);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// B13_Entrance_Warriors_PZ completes this plugin in UseKnightAreaTouch. The result is
			// picked up here, on the next entry.
			var warriorComplete = The.Game.Locations.B13_Entrance_Warriors_PZ.GetPlugin<CloseupPlugin>().IsComplete;
			if (CheckFlagOnce("Warrior", warriorComplete)) {
				IsDoorOpened = true;
				Frame["DoorAni"].Play("Open");
				Enable(ExitInside);
			}
		}

		[TouchHandler("LampKeeperArea")]
		IEnumerator<object> LampKeeperAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["Lamp_KeeperAni"].Play("Act");
			// Rawlock was disabled in Initialize. It is enabled only after the keeper animation
			// and then passed to BehaviourPlugin.TakeTool.
			Enable(Rawlock);
			this.GetPlugin<BehaviourPlugin>().TakeTool(Rawlock);
		}

		public static class Ids
		{
			public const string Id = "B12_Entrance";
			public const string ExitInside = "ExitInside";
			public const string ExitToWarriors = "ExitToWarriors";
			public const string ExitToLantern = "ExitToLantern";
			public const string ExitBack = "ExitBack";
			public const string LampKeeperArea = "LampKeeperArea";
			public const string Rawlock = "Rawlock";
			public const string Equipment07 = "Equipment07";
			public const string Clover = "Clover";
		}
	}
}
