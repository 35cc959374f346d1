/*
 * Shows the wheel closeup, which completes on its first entry: the first-enter task sets the saved
 * IsComplete flag, runs the base first-enter work, plays "Start" and then completes the closeup
 * plugin.
 */
using System.Collections.Generic;
using Kumquat;
using ProtoBuf;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B05d_Wheel_CU : Location
	{
		[ProtoMember(101)]		
		public bool IsComplete;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B05d_Wheel_CU/B05d_Wheel_CU.scene";
		}

		public static class Ids
		{
			public const string Id = "B05d_Wheel_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		Kumquat.Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Kumquat.Area; } }
		Kumquat.Area CU { get { return this[Ids.CU] as Kumquat.Area; } }
		Kumquat.ExitArea Exit { get { return this[Ids.Exit] as Kumquat.ExitArea; } }

		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new CloseupPlugin());
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			// Set first; the power-saw closeup's lever reads this flag to decide whether the saw
			// runs.
			IsComplete = true;
			yield return base.OnFirstEnterTask();
			yield return Frame.Play("Start");
			this.GetPlugin<CloseupPlugin>().Complete();
		}
	}
}
