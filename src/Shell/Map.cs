/*
 * Shows the game map as a dialog of stacked chapter sheets, with one bullet per location. The
 * constructor reads the scenario's active locations and the current chapter, and replays the
 * progress animations for each chapter. It then registers the bullets, works out their states,
 * fills in the goals text and queues the intro task on the game screen workflow. Each frame Update
 * finds the bullet under the mouse on the visible sheet and shows its thumbnail. The Next and Prev
 * buttons flip sheets only between minChapter and maxChapter, hiding and showing the arrows as
 * they go. Clicking an unlocked bullet changes location and closes the map.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MM6.Locations;
using MM6.Gameplay;
using MM6.Scenes;
using MM6.Shell.Core;
using Lime;
using Kumquat;

namespace MM6.Shell
{
	public class Map : Dialog
	{
		/// <summary>
		/// Set true in the constructor and false on every path here that closes the map. Opening
		/// the raven room leaves it true.
		/// </summary>
		public static bool IsMapOpened;

		private class BulletData
		{
			public Widget Widget;
			public string LocationId;
			public BulletState State;

			public Chapter Chapter { get { return Utils.GetChapter(LocationId); } }

			/// <summary>
			/// Assigned only when RefreshBulletStates finds the location active.
			/// </summary>
			public Gameplay.ScenarioHelpers.Step Step;
		}

		/// <summary>
		/// VisualizeBullets maps these to animations: Hidden to "None", Inactive to "Def", Active
		/// to "CurrentActivity" and Locked to "Locked". A click is ignored only when the state is
		/// Locked.
		/// </summary>
		private enum BulletState
		{
			Hidden,
			Active,
			Inactive,
			Locked
		}

		private class ChapterData
		{
			public readonly Widget MapSheet;
			public readonly Widget Thumbs;

			public ChapterData(Widget mapSheet, Widget thumbs)
			{
				MapSheet = mapSheet;
				Thumbs = thumbs;
			}
		}

		/// <summary>
		/// Holds only chapters A, B and C, so the loops over Chapter check ContainsKey first.
		/// </summary>
		private Dictionary<Chapter, ChapterData> chapterWidgets = new Dictionary<Chapter, ChapterData>();

		private List<BulletData> bullets = new List<BulletData>();

		/// <summary>
		/// The sheet currently on top. It starts at currentChapter and then changes as the player
		/// flips sheets, separately from currentChapter.
		/// </summary>
		Chapter currentMapSheet = Chapter.A;
		Chapter minChapter = Chapter.A;
		/// <summary>
		/// Replaced in the constructor by the current chapter, so the player cannot flip past the
		/// chapter in progress.
		/// </summary>
		Chapter maxChapter = Chapter.C;

		private BulletData currentBullet;

		private Chapter currentChapter;
		/// <summary>
		/// Taken once in the constructor. GetActiveLocationStep reads it, so it must be filled
		/// before RefreshBulletStates runs.
		/// </summary>
		private List<Scenario.ActiveLocationData> activeLocations;

		protected new Scenes.Map scene
		{
			get { return (Scenes.Map)base.scene; }
		}

		public Map() : base(new Scenes.Map(), "Show")
		{	
			Map.IsMapOpened = true;
			activeLocations = The.Game.Scenario.FindActiveLocations();
			currentChapter = The.Game.CurrentChapter();
			maxChapter = currentChapter;

			chapterWidgets[Chapter.A] = new ChapterData(scene._Map_A.It, scene._Thumbs._ChapterA.It);
			chapterWidgets[Chapter.B] = new ChapterData(scene._Map_B.It, scene._Thumbs._ChapterB.It);
			chapterWidgets[Chapter.C] = new ChapterData(scene._Map_C.It, scene._Thumbs._ChapterC.It);

			// The progress animations are started on every open, because the scene widgets are
			// created fresh with each Map.
			RefreshScenarioRelatedChangesA();
			RefreshScenarioRelatedChangesB();
			RefreshScenarioRelatedChangesC();

			// Order matters here: bullets must exist before their states are computed, and
			// GetActiveLocationStep also checks the bullets list.
			RegisterBullets();
			RefreshBulletStates();
			UpdateGoalsState();

			scene._BtnRavenRoom.Visible = The.Profile.IsRavenRoomUnlocked;
			if (!The.Profile.DifficultySettings.IsObjectivesOn)
			{
				scene._GoalsListGroup.Visible = false;
			}
			scene._BtnJournal.Visible = The.Game.Locations.A01_Study_Ext.IsJournalTaken;

			// Update(0) applies the starting animation frames at once. The queued task then plays
			// the sheets and arrows.
			The.GameScreen.Workflow.Add(ShowMapsAndArrows());
			((Widget)scene.It).Update(0);
		}

		void RegisterBullets()
		{
			// Chapter A

			AddBullet(scene._Map_A._Bullets._A01.It, "A01_Study_Ext");
			AddBullet(scene._Map_A._Bullets._A02.It, "A02_Foyer");
			AddBullet(scene._Map_A._Bullets._A03.It, "A03_PlayerStudy");
			AddBullet(scene._Map_A._Bullets._A04.It, "A04_RavenRoom");

			// Chapter B

			AddBullet(scene._Map_B._Bullets._B01.It, "B01_Yard");
			AddBullet(scene._Map_B._Bullets._B03.It, "B03_River");
			AddBullet(scene._Map_B._Bullets._B04.It, "B04_Wharf");
			AddBullet(scene._Map_B._Bullets._B05.It, "B05_Backyard");
			AddBullet(scene._Map_B._Bullets._B09.It, "B09_Shed");
			AddBullet(scene._Map_B._Bullets._B12.It, "B12_Entrance");
			AddBullet(scene._Map_B._Bullets._B14.It, "B14_Foyer");
			AddBullet(scene._Map_B._Bullets._B17.It, "B17_Museum");
			AddBullet(scene._Map_B._Bullets._B19.It, "B19_Cellar");
			
			// Chapter C

			AddBullet(scene._Map_C._Bullets._C00.It, "C00_Boat");
		}

		/// <summary>
		/// Each flag starts a one-shot animation that brings the sheet up to the player's progress.
		/// A flag that is false leaves that part of the sheet in its default look.
		/// </summary>
		void RefreshScenarioRelatedChangesA() {
			if (The.Game.Locations.A01_Study_Ext.IsRavenTaken)
			{
				scene._Map_A._Raven.RunAnimationHide();
			}

			if (The.Game.Locations.A02_Foyer.IsVisited)
			{
				scene._Map_A._Foyer.RunAnimationHide();
			}

			if (The.Game.Locations.A02c_Foyer_Ladder_CU.IsComplete) {
				scene._Map_A._Stairs.RunAnimationShow();
			}

			if (The.Game.Locations.A03_PlayerStudy.IsVisited)
			{
				scene._Map_A._PlayerStudy.RunAnimationHide();
			}

			if (The.Game.Locations.A04_RavenRoom.IsVisited)
			{
				scene._Map_A._RavenRoom.RunAnimationHide();
			}
		}

		void RefreshScenarioRelatedChangesB() {
			if (The.Game.Locations.B01_Yard.IsPegsSet)
			{
				scene._Map_B._WarningZoneGroup.RunAnimationPegs();
			}
			if (The.Game.Locations.B01b_Yard_Trap_CU.IsTrapDisengaged)
			{
				scene._Map_B._Trap.RunAnimationShow();
			}

			if (The.Game.Locations.B01_Yard.IsBallistaFired)
			{
				scene._Map_B._Arrow.RunAnimationShow();
			}
			if (The.Game.Locations.B01_Yard.IsVaneHit)
			{
				scene._Map_B._Vane.RunAnimationSlope();
			}
			// When both vane flags are set, Slope is started and then Down, so Down is the later
			// call.
			if (The.Game.Locations.B01_Yard.IsVaneFallen)
			{
				scene._Map_B._Vane.RunAnimationDown();
			}

			if (The.Game.Locations.B14_Foyer.IsVisited)
			{
				scene._Map_B._Foyer.RunAnimationHide();
			}
			if (The.Game.Locations.B14_Foyer.IsSoldierShown)
			{
				scene._Map_B._Guardian.RunAnimationShow();
			}
			if (The.Game.Locations.B14_Foyer.IsBookshelfMoved)
			{
				scene._Map_B._Bookcase.RunAnimationMove();
			}

			if (The.Game.Locations.B19_Cellar.IsVisited)
			{
				scene._Map_B._Cellar.RunAnimationHide();
			}

			if (The.Game.Locations.B17_Museum.IsVisited)
			{
				scene._Map_B._Museum.RunAnimationHide();
			}

			if (The.Game.Locations.B03_River.IsVisited)
			{
				scene._Map_B._DrawMarks.RunAnimationRiver();
			}
			if (The.Game.Locations.B04_Wharf.IsVisited)
			{
				scene._Map_B._DrawMarks.RunAnimationWharf();
			}
			if (The.Game.Locations.B05_Backyard.IsVisited)
			{
				scene._Map_B._DrawMarks.RunAnimationBackyard();
			}

			if (The.Game.Locations.B05_Backyard.IsWaterfallOpened)
			{
				scene._Map_B._WaterfallCross.RunAnimationOpen();
			}
			if (The.Game.Locations.B05d_Wheel_CU.IsComplete) {
				scene._Map_B._Wheel.RunAnimationWater();
			}

			if (The.Game.Locations.B09_Shed.IsVisited) {
				scene._Map_B._Shed.RunAnimationHide();
			}
			if (The.Game.Locations.B05b_Backyard_Plate_CU.IsVisited) {
				scene._Map_B._Pazl.RunAnimationShow();
			}

			if (The.Game.Locations.B04_Wharf.IsStatueRevealed)
			{
				scene._Map_B._Statue.RunAnimationLeft();
			}
			// As with the vane, when both statue flags are set, Right is started after Left.
			if (The.Game.Locations.B04_Wharf.IsStatueArmChanged)
			{
				scene._Map_B._Statue.RunAnimationRight();
			}
			if (The.Game.Locations.B04e_Wharf_Cage_CU.IsComplete)
			{
				scene._Map_B._BogeyGroup.RunAnimationDown();
			}
			if (The.Game.Locations.B04h_Wharf_Boat_CU.IsSailUp)
			{
				scene._Map_B._Sail.RunAnimationShow();
			}
		}

		void RefreshScenarioRelatedChangesC() {
		}

		IEnumerator<object> ShowMapsAndArrows()
		{
			HideArrows();
			currentMapSheet = currentChapter;

			// Walks the enum in declaration order. Sheets before the current chapter play
			// "FlippedFront" and the rest play "Show". Only the animation of the last enum value
			// is awaited, while the others run alongside it. For example, with currentChapter B, A
			// plays "FlippedFront" and B and C play "Show".
			List<Chapter> chapters = Make.ListOfEnum<Chapter>();
			for (int i = 0; i < chapters.Count; ++i) {
				Chapter c = chapters[i];
				if (chapterWidgets.ContainsKey(c)) {
					if (i != chapters.Count - 1) {
						chapterWidgets[c].MapSheet.Play((int)c < (int)currentChapter ? "FlippedFront" : "Show");
					}
					else {
						yield return chapterWidgets[c].MapSheet.Play((int)c < (int)currentChapter ? "FlippedFront" : "Show");
					}
				}
			}

			yield return ShowArrowTask(currentChapter);

			if (The.Game != null)
			{
				The.Game.Tutorial.ShowMapTutorial();
			}
		}

		void HideArrows()
		{
			scene._NextGroup.RunAnimationHided();
			scene._PrevGroup.RunAnimationHided();
		}

		/// <summary>
		/// Hides Next when the sheet is at or past maxChapter, and Prev when it is at or before
		/// minChapter. It skips an arrow whose "Hide" is already playing so the animation does not
		/// restart.
		/// </summary>
		IEnumerator<object> HideArrowTask(Chapter mapSheet)
		{
			// Check if we are trying to disable an arrow where Hide animation is already playing
			if ((int)mapSheet >= (int)maxChapter && scene._NextGroup.It.CurrentAnimation != "Hide") {
				yield return scene._NextGroup.RunAnimationHide();
			}
			if ((int)mapSheet <= (int)minChapter && scene._PrevGroup.It.CurrentAnimation != "Hide") {
				yield return scene._PrevGroup.RunAnimationHide();
			}

			yield return 0;
		}

		/// <summary>
		/// This mirrors HideArrowTask. Next shows while the sheet is before maxChapter and Prev
		/// while it is after minChapter.
		/// </summary>
		IEnumerator<object> ShowArrowTask(Chapter mapSheet)
		{
			// Check if we are trying to enable an arrow where Show animation is already playing
			if ((int)mapSheet < (int)maxChapter && scene._NextGroup.It.CurrentAnimation != "Show") {
				yield return scene._NextGroup.RunAnimationShow();
			}
			if ((int)mapSheet > (int)minChapter && scene._PrevGroup.It.CurrentAnimation != "Show") {
				yield return scene._PrevGroup.RunAnimationShow();
			}

			yield return 0;
		}

		/// <summary>
		/// The click handler captures b, so it reads the bullet's State at click time, not the
		/// Hidden state given here. The widget must have a child named "Btn".
		/// </summary>
		void AddBullet(Widget widget, string locationId)
		{
			BulletData b = new BulletData { 
				Widget = widget,
				LocationId = locationId,
				State = BulletState.Hidden 
			};

			Widget btn = b.Widget["Btn"];
			btn.Clicked += () =>
			{
				if (b.State != BulletState.Locked)
				{
					ExitToLocation(b.LocationId);
				}
			};
			bullets.Add(b);
		}

		void ExitToLocation(string locationId)
		{
			The.Game.ChangeLocation(locationId);
			Map.IsMapOpened = false;
			Close();
		}

		/// <summary>
		/// A visited location becomes Active only if activities are shown on the map and
		/// GetActiveLocationStep finds a step. Otherwise it becomes Inactive. An unvisited location
		/// stays Hidden. Any bullet outside currentChapter then becomes Locked, whatever it was.
		/// For example, in chapter B a visited A02_Foyer is Locked.
		/// </summary>
		void RefreshBulletStates()
		{
			if (The.Game != null)
			{
				
				foreach (BulletData b in bullets)
				{
					Location location = The.Game.Locations[b.LocationId];
					if (location.IsVisited)
					{
						bool isLocationActive = The.Profile.DifficultySettings.IsActivitiesShownOnMap &&
						                        IsBulletLocationActive(b.LocationId);
						if (isLocationActive)
						{
							b.Step = GetActiveLocationStep(b.LocationId);
						}
						b.State = isLocationActive ? BulletState.Active : BulletState.Inactive;
					}
					if (b.Chapter != currentChapter)
					{
						b.State = BulletState.Locked;
					}
				}

				FindCurrentBullet();
				VisualizeBullets();
			}
		}

		/// <summary>
		/// A direct match returns that entry's PossibleStep. Otherwise it routes from each active
		/// location to this one. A match counts if this location is the first route entry and the
		/// active location has no bullet, or if it is the second entry and the first entry has no
		/// bullet. Later matches overwrite earlier ones, so the last matching active location
		/// decides the step. A null route is skipped.
		/// </summary>
		Gameplay.ScenarioHelpers.Step GetActiveLocationStep(string locationId)
		{
			// It is active if
			// It is directly active
			// One of the paths forward has locations that are directly active

			Gameplay.ScenarioHelpers.Step step = null;
			Scenario.ActiveLocationData activeLocationData = activeLocations.Find(ald => ald.LocationId == locationId);
			if (activeLocationData != null) {
				step = activeLocationData.PossibleStep;
			}
			else {
				foreach (Scenario.ActiveLocationData ald in activeLocations)
				{
					List<string> route = The.Router.Route(ald.LocationId, locationId);
					if (route != null)
					{
						bool isPathForwardActive = route.Count > 0 && route[0] == locationId && !bullets.Any(b => b.LocationId == ald.LocationId);
						bool isSecondForwardActive = route.Count > 1 && route[1] == locationId && !bullets.Any(b => b.LocationId == route[0]);
						if (isPathForwardActive || isSecondForwardActive)
						{
							step = ald.PossibleStep;
						}
					}
				}	
			}
			return step;
		}

		bool IsBulletLocationActive(string locationId)
		{
			return GetActiveLocationStep(locationId) != null;
		}

		/// <summary>
		/// Takes the first id in VisitedLocations order that has a bullet. Later ids are ignored,
		/// and the result is null when none match.
		/// </summary>
		void FindCurrentBullet()
		{
			currentBullet = null;

			foreach (string id in The.Game.VisitedLocations)
			{
				if (currentBullet == null)
				{
					BulletData bullet = bullets.Find(bd => bd.LocationId == id);
					if (bullet != null)
					{
						currentBullet = bullet;
					}
				}
			}
		}

		void VisualizeBullets()
		{
			foreach (BulletData b in bullets)
			{
				string anim = "None";
				switch (b.State)
				{
					case BulletState.Hidden:
						anim = "None";
						break;

					case BulletState.Inactive:
						anim = "Def";
						break;

					case BulletState.Active:
						anim = "CurrentActivity";
						break;

					case BulletState.Locked:
						anim = "Locked";
						break;
				}

				b.Widget.Play(anim);
				// The raven marker plays "Current" only on currentBullet and "None" on all others.
				b.Widget["Raven"].Play(b == currentBullet ? "Current" : "None");
			}
		}

		void UpdateGoalsState()
		{
			Widget list = scene._GoalsList.It;
			Widget text = scene._Goal.It;

			// Cleared first because every goal is appended to Text. Incomplete goals go in <b>
			// tags and complete ones in <complete> tags, each followed by a blank line.
			text.Text = "";

			int goalsCount = The.Game.Goals.Count;
			if (goalsCount > 0)
			{
				list.Visible = true;
				for (int i = 0; i < goalsCount; ++i)
				{
					Gameplay.GoalHelpers.GoalData gd = The.Game.Goals[i];

					if (!gd.IsComplete) {
						text.Text += String.Format("<b>{0}</b>", gd.Description.Localize());
					}
					else {
						text.Text += String.Format("<complete>{0}</complete>", gd.Description.Localize());
					}

					text.Text += "\n\n";
				}
			}
			else
			{
				list.Visible = false;
			}
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			
			// Only bullets on the visible sheet are tested. If several are under the mouse, the
			// last one in registration order wins. A null result still resets the thumbnails.
			if (currentChapter != Chapter.None)
			{
				BulletData hoveredBullet = null;
				foreach (BulletData b in bullets) {
					if (b.Chapter == currentMapSheet && b.Widget.IsMouseOver()) {
						hoveredBullet = b;
					}
				}
				
				HoverBullet(hoveredBullet);
			}
		}

		void HoverBullet(BulletData hoveredBullet)
		{
			// All thumbnails go back to "Idle" every frame before the hovered one is played again.
			foreach (Chapter c in Make.ListOfEnum<Chapter>()) {
				if (chapterWidgets.ContainsKey(c)) {
					chapterWidgets[c].Thumbs.Play("Idle");
				}
			}

			// Locked and Inactive bullets still show a thumbnail. Only Hidden ones do not.
			if (hoveredBullet != null && hoveredBullet.State != BulletState.Hidden)
			{
				// The thumbnail animation name is the bullet widget's Id without its first
				// character.
				string animName = hoveredBullet.Widget.Id.Substring(1);
				Widget mapThumbs = chapterWidgets[currentMapSheet].Thumbs;

				mapThumbs.Play(animName);
				mapThumbs["MapThumbs"]["Thumb"].Play(animName);
				
				RichText thumbText = (RichText)mapThumbs["MapThumbs"]["Thumb"]["LocationId"];
				var textAnimator = thumbText.Animators["Text"];
				// Each text key is localized and %PlayerName% is replaced with the profile name,
				// and the result is stored back in the key.
				foreach (var k in textAnimator.Keys)
				{
					var stringValue = k.Value as string;
					stringValue = stringValue.Localize().Replace("%PlayerName%", The.Profile.Name);

					k.Value = stringValue;
				}
			}
		}

		[ButtonHandler("@BtnRavenRoom")]
		void BtnRavenRoomClick()
		{
			// Opens the raven room without closing the map, so IsMapOpened stays true.
			new RavenRoom();
		}

		[ButtonHandler("@BtnJournal")]
		void BtnJournalClick()
		{
			Map.IsMapOpened = false;
			Close();
			new Shell.Journal();
		}

		[ButtonHandler("@BtnClose")]
		void BtnCloseClick()
		{
			Map.IsMapOpened = false;
			Close();
		}

		[ButtonHandler("@BtnNext")]
		void BtnNextClick()
		{
			The.GameScreen.Workflow.Add(NextClickTask());
		}

		[ButtonHandler("@BtnPrev")]
		void BtnPrevClick()
		{
			The.GameScreen.Workflow.Add(PrevClickTask());
		}

		IEnumerator<object> NextClickTask()
		{
			if (currentMapSheet != maxChapter) {
				// The next sheet is the first enum value greater than the current one. The arrows
				// are checked for the new sheet before the current sheet flips away with
				// "FlipFront".
				Chapter newMapSheet = Make.ListOfEnum<Chapter>().First(c => (int)c > (int)currentMapSheet);

				yield return HideArrowTask(newMapSheet);

				yield return chapterWidgets[currentMapSheet].MapSheet.Play("FlipFront");

				currentMapSheet = newMapSheet;

				// Showing the arrows is queued as a separate workflow task instead of being
				// awaited here.
				The.GameScreen.Workflow.Add(ShowArrowTask(currentMapSheet));
			}

			yield return 0;
		}

		IEnumerator<object> PrevClickTask()
		{
			if (currentMapSheet != minChapter) {
				// currentMapSheet moves back before the flip, so "FlipBack" plays on the sheet
				// being returned to, not on the one being left.
				currentMapSheet = Make.ListOfEnum<Chapter>().Last(c => (int)c < (int)currentMapSheet);

				yield return HideArrowTask(currentMapSheet);

				yield return chapterWidgets[currentMapSheet].MapSheet.Play("FlipBack");

				The.GameScreen.Workflow.Add(ShowArrowTask(currentMapSheet));
			}

			yield return 0;
		}

		[ButtonHandler("@BtnAnywhere")]
		void BtnAnywhereClick()
		{
			Map.IsMapOpened = false;
			Close();
		}
	}
}
