/*
 * A cage closeup where touching the gear area plays the frame's "Start" animation, waits for the
 * beaver's idle loop to reach a rest point, then plays "StartBeaver". Only after both animations
 * finish does it set the two saved flags and complete the closeup plugin. The area accessors look
 * each node up by id on every access.
 */
using System.Collections.Generic;
using System.Collections;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B04e_Wharf_Cage_CU : Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "B04e_Wharf_Cage_CU";
			public const string UseGearArea = "UseGearArea";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		[ProtoMember(101)]
		public bool IsComplete;
		[ProtoMember(102)]
		public bool WereCellOpened;

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B04e_Wharf_Cage_CU/B04e_Wharf_Cage_CU.scene";
		}


		Area UseGearArea { get { return this["UseGearArea"] as Area; } }
		Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		Area CU { get { return this["CU"] as Area; } }
		ExitArea Exit { get { return this["Exit"] as ExitArea; } }


		public override void Initialize()
		{
			base.Initialize();
			AddPlugin(new MM6.Gameplay.LocationPlugins.CloseupPlugin());
		}

		[TouchHandler("UseGearArea")]
		IEnumerator<object> UseGearAreaTouch(Area area)
		{
			// The area is disabled first so that further touches cannot start the sequence again
			// while the animations run.
			Disable(area);
			yield return Frame.Play("Start");
			yield return WaitForBeaverRest();
			yield return Frame.Play("StartBeaver");
			// Both flags are set only after both animations have finished, so they record a fully
			// played sequence.
			WereCellOpened = true;
			IsComplete = true;
			GetPlugin<MM6.Gameplay.LocationPlugins.CloseupPlugin>().Complete();
		}

		IEnumerator<object> WaitForBeaverRest()
		{
			int startTime = Frame["Idle"].GetMarker("Start").Time;
			int start2Time = Frame["Idle"].GetMarker("Start2").Time;
			int endTime = Frame["Idle"].GetMarker("End").Time;
			// This chooses the next rest marker. If the idle time is already past Start2, the wait
			// runs to End; otherwise it runs to Start2. For example, with Start2=40 and End=80, a
			// current time of 50 waits for 80 and a time of 20 waits for 40.
			int lastTime = Frame["Idle"].AnimationTime > start2Time ? endTime : start2Time;
			while (Frame["Idle"].AnimationTime < lastTime) yield return 0;
			// Once the marker is reached, the idle nodes and the frame itself are stopped, which
			// freezes the pose the next Play starts from.
			Frame["Idle1"].IsRunning = false;
			Frame["Idle2"].IsRunning = false;
			Frame["Idle"].IsRunning = false;
			(Frame as Lime.Node).IsRunning = false;
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			UseGearArea.WrongToolUseBBTText = "[48]One gear is absent.";
		}

	}
}
