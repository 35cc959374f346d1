/*
 * A museum cabinet closeup that yields a mop and opens onto the right cabinet. Initialize ties its
 * spyglass item to the right cabinet location and hides the mop, the right exit and the photo
 * until they are earned. Touching GetMopArea plays the stick animation and hands the mop to the
 * player. Touching the door opens it and enables ExitToRight. On entering, and on each state
 * refresh, the closeup completes once the mop is taken and the right cabinet's closeup plugin
 * reports complete.
 */
using System.Collections.Generic;
using System.Collections;
using Lime;
using Kumquat;
using ProtoBuf;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class B17c_Museum_Cabinet_CU : Gameplay.Location
	{
		public static class Ids
		{
			public const string Id = "B17c_Museum_Cabinet_CU";
			public const string CloseButtonArea = "CloseButtonArea";
			public const string Mop = "Mop";
			public const string OpenDoorArea = "OpenDoorArea";
			public const string ExitToRight = "ExitToRight";
			public const string Photo = "Photo";
			public const string GetMopArea = "GetMopArea";
			public const string Gear = "Gear";
			public const string CU = "CU";
			public const string Exit = "Exit";
		}

		protected override string GetPath()
		{
			return "Locations/Chapter_B/B17c_Museum_Cabinet_CU/B17c_Museum_Cabinet_CU.scene";
		}


		Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
		Tool Mop { get { return this["Mop"] as Tool; } }
		Area OpenDoorArea { get { return this["OpenDoorArea"] as Area; } }
		ExitArea ExitToRight { get { return this["ExitToRight"] as ExitArea; } }
		Tool Photo { get { return this["Photo"] as Tool; } }
		Area GetMopArea { get { return this["GetMopArea"] as Area; } }
		Tool Gear { get { return this["Gear"] as Tool; } }
		Area CU { get { return this["CU"] as Area; } }
		ExitArea Exit { get { return this["Exit"] as ExitArea; } }


		public override void Initialize()
		{
			base.Initialize();
			var hoSyncPlugin = new MM6.Gameplay.LocationPlugins.HOSyncPlugin();
			// This links the item named "SpyGlass" here to the right cabinet's Spyglass id, so the
			// item's state is synced between the two locations.
			hoSyncPlugin.SyncItem<B17d_Museum_Cabinet_Right_CU>("SpyGlass", B17d_Museum_Cabinet_Right_CU.Ids.Spyglass);
			AddPlugin(hoSyncPlugin);
			AddPlugin(new MM6.Gameplay.LocationPlugins.CloseupPlugin());
			// These nodes start disabled and are enabled only by the touch handlers below.
			Disable(Mop);
			Disable(ExitToRight);
			Disable(Photo);
		}

		public override void OnEnter()
		{
			base.OnEnter();
			OnStateRefresh();
		}

		public override void OnStateRefresh()
		{
			base.OnStateRefresh();
			// The other location's completion is read through the global location list, so the
			// result depends on that location's CloseupPlugin state at the time of the refresh.
			bool isRightCabinetComplete = The.Game.Locations.B17d_Museum_Cabinet_Right_CU.GetPlugin<MM6.Gameplay.LocationPlugins.CloseupPlugin>().IsComplete;
			if (Mop.IsTaken)
			{
				if (isRightCabinetComplete)
				{
					Workflow.Add(CompleteCloseupTask());
				}
			}
		}

		IEnumerator<object> CompleteCloseupTask()
		{
			// Completion waits until WaitForShowTask finishes before the plugin is marked
			// complete.
			yield return WaitForShowTask();
			GetPlugin<MM6.Gameplay.LocationPlugins.CloseupPlugin>().Complete();
		}
		

		[TouchHandler("GetMopArea")]
		IEnumerator<object> GetMopAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["StickAni"].Play("Start");
			// The mop is placed where the touched area was before it is taken, so it appears at
			// the spot the stick animation released it.
			Mop.Position = area.Position;
			Mop.Visible = true;
			Enable(Mop);
			GetPlugin<MM6.Gameplay.LocationPlugins.BehaviourPlugin>().TakeTool(Mop);
		}

		[TouchHandler("OpenDoorArea")]
		IEnumerator<object> OpenDoorAreaTouch(Area area)
		{
			Disable(area);
			yield return Frame["DoorAni"].Play("Open");
			// The right exit becomes usable only after the door animation has finished.
			Enable(ExitToRight);			
		}

		protected override void InitWrongToolUseBBTs()
		{
			base.InitWrongToolUseBBTs();
			GetMopArea.WrongToolUseBBTText = "[80]The brush is stuck, I can release it if I find the stick.";
		}
	}
}
