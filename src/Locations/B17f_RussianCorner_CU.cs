/*
 * Close-up location that counts as complete on first entry: it adds a close-up plugin, plays the
 * BG "Start" animation once on first entry and then marks the plugin complete.
 */
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using ProtoBuf;
using System.Collections.Generic;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B17f_RussianCorner_CU : Location
	{
		[ProtoMember(101)]
		public bool IsComplete = false;

		public static class Ids
		{
			public const string Id = "B17f_RussianCorner_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		protected override string GetPath() => "Locations/Chapter_B/B17f_RussianCorner_CU/B17f_RussianCorner_CU.scene";

		private Kumquat.Area CloseButtonArea => this[Ids.CloseButtonArea] as Kumquat.Area;

		private Kumquat.Area CU => this[Ids.CU] as Kumquat.Area;

		private Kumquat.ExitArea Exit => this[Ids.Exit] as Kumquat.ExitArea;

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			// Set before anything else, so it is already true while the base first-enter task and
			// the animation run.
			IsComplete = true;
			yield return base.OnFirstEnterTask();

			yield return Frame["BG"].Play("Start");

			GetPlugin<CloseupPlugin>().Complete();
		}
	}
}
