/*
 * Runs the raven room scene: it registers four widget-to-item pairs with an HOSyncPlugin for
 * A05_Raven_Room_HOS, and once that hidden-object scene is complete it hides those widgets,
 * disables the exit into it and queues the combine tutorial. Raven room logic starts only after
 * that exit is disabled and either the lamp combine tutorial was shown and Combine_Lamp visited,
 * or tutorials are disabled. A per-frame handler passes hover-lock state to that logic and updates
 * it, and leaving the location is blocked while the logic is busy.
 */
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.RavenRelated;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay.TutorialHelpers;
using System.Collections.Generic;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class A04_RavenRoom : Location
	{
		/// <summary>
		/// Saved so the raven room gate holds across loads; it is set only after the CombineStart
		/// tutorial has closed.
		/// </summary>
		[ProtoMember(101)]
		bool isLampCombineTutorialShown;

		[ProtoMember(102)]
		public bool IsRavenRoomUnlocked;

		public RavenRoomLogic RavenRoomLogic;

		/// <summary>
		/// Cleared in OnLeave and set again in OnEnter, so the frame handler can lock raven hover
		/// while the player is elsewhere.
		/// </summary>
		bool isActive = true;

		public static class Ids
		{
			public const string Id = "A04_RavenRoom";
			public const string ExitToHOS = "ExitToHOS";
			public const string ExitBack = "ExitBack";
			public const string Raven_Coin = "Raven_Coin";
			public const string Clover = "Clover";
		}

		protected override string GetPath()
		{
			return "Locations/Chapter_A/A04_RavenRoom/A04_RavenRoom.scene";
		}

		ExitArea ExitToHOS => this["ExitToHOS"] as ExitArea;

		ExitArea ExitBack => this["ExitBack"] as ExitArea;

		Item Raven_Coin => this["Raven_Coin"] as Item;

		Item Clover => this["Clover"] as Item;

		public override void Initialize()
		{
			base.Initialize();
			var hosSync = new HOSyncPlugin();
			hosSync.SyncItem<A05_Raven_Room_HOS>("LampAni", "AromaLamp");
			hosSync.SyncItem<A05_Raven_Room_HOS>("NiblickAni", "Niblick");
			hosSync.SyncItem<A05_Raven_Room_HOS>("Flower_01Ani", "Flower_01");
			hosSync.SyncItem<A05_Raven_Room_HOS>("WindMillAni", "Windmill");
			AddPlugin(hosSync);
			// Raven widgets start hidden and are shown only once the raven room logic is allowed.
			ShowAllRavenWidgets(false);
			Frame["HO_Highlight_Ani"].Visible = The.Profile.DifficultySettings.IsHOPuzzlesSparkle;
		}

		void ShowAllRavenWidgets(bool visible)
		{
			foreach (RavenAccesory ravenAccesory in (RavenAccesory[])System.Enum.GetValues(typeof(RavenAccesory)))
			{
				// Widget ids are the enum member name plus "Group", so every RavenAccesory value
				// needs a matching widget in the frame.
				string widgetId = System.Enum.GetName(typeof(RavenAccesory), ravenAccesory) + "Group";
				var aniWidget = Frame[widgetId];
				aniWidget.Visible = visible;
			}
		}

		public override void OnEnter()
		{
			base.OnEnter();
			var hoDone = The.Game.Locations.A05_Raven_Room_HOS.GetPlugin<HiddenObjectPlugin>().IsComplete;
			if (CheckFlagOnce("HOSDone", hoDone))
			{
				Disable(ExitToHOS);
				Frame["LampAni"].Play("Hide");
				Frame["NiblickAni"].Play("Hide");
				Frame["Flower_01Ani"].Play("Hide");
				Frame["WindMillAni"].Play("Hide");
				Frame["HO_Highlight_Ani"].Visible = false;
				Workflow.Add(ShowCombineTutorialTask());
			}
			// Queued on every enter because the task checks its own conditions;
			// ShowCombineTutorialTask queues it again after its tutorial.
			Workflow.Add(TryEnableRavenRoomLogicTask());
			isActive = true;
		}

		IEnumerator<object> TryEnableRavenRoomLogicTask()
		{
			yield return WaitForShowTask();
			// The current location is checked after the show wait, since the player may have left
			// by then.
			var isRavenRoomLogicAllowed =
				The.Game.CurrentLocation == this &&
				!ExitToHOS.Enabled &&
				((isLampCombineTutorialShown && The.Game.Locations.Combine_Lamp.IsVisited) ||
				The.Game.Tutorial.Mode == TutorialMode.Disabled);
			if (isRavenRoomLogicAllowed)
			{
				// Created once per instance; later passes only show the widgets and coin meter.
				if (RavenRoomLogic == null)
				{
					if (CheckFlagOnce("RavenRoomBBT", true))
					{
						Say(Voiceover.A04_Player_MyOldAtticIsAFitting,
							"[101]My old attic is a fitting room for my pet raven.");
						yield return WaitForClickTask(3f);
					}
					RavenRoomLogic = new RavenRoomLogic(Frame, The.GameScreen.HUD.CoinMeter);
					The.Profile.IsRavenRoomUnlocked = true;
					IsRavenRoomUnlocked = true;
					The.Game.Tutorial.Run(this, TutorialType.RavenRoom);
				}
				ShowAllRavenWidgets(true);
				The.GameScreen.HUD.CoinMeter.Show();
			}
		}

		IEnumerator<object> ShowCombineTutorialTask()
		{
			yield return WaitForShowTask();
			// Waits for any running tutorial, runs CombineStart, then waits for that one too
			// before setting the flag.
			while (The.Game.Tutorial.CurrentTutorial != null)
			{
				yield return 0;
			}
			The.Game.Tutorial.Run(this, TutorialType.CombineStart);
			while (The.Game.Tutorial.CurrentTutorial != null)
			{
				yield return 0;
			}
			isLampCombineTutorialShown = true;
			Workflow.Add(TryEnableRavenRoomLogicTask());
		}

		protected override bool GetIsLocationChangeLocked()
		{
			return RavenRoomLogic != null && RavenRoomLogic.IsBusy;
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			yield return base.OnFirstEnterTask();
			The.Game.Tutorial.Run(this, TutorialType.EnterHO);
		}

		public override void OnLeave()
		{
			base.OnLeave();
			The.GameScreen.HUD.CoinMeter.Hide();
			isActive = false;
		}

		protected override void OnLoadContent()
		{
			base.OnLoadContent();
			Frame.Updated += Updated;
		}

		void Updated(float delta)
		{
			var isExitBackOver = ExitBack.IsMouseOver();
			if (RavenRoomLogic != null)
			{
				// Hover is locked while the location is inactive, the pointer is over the back
				// exit, or the location is locked.
				RavenRoomLogic.IsHoverLocked = !isActive || isExitBackOver || IsLocked;
				RavenRoomLogic.Update(delta);
			}
		}

		protected override void InitDefaultMusic() => Music = null;
	}
}
