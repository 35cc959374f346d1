/*
 * Runs the main gameplay dialog. The constructor wraps the scene's parts in HUD helpers, registers
 * the static Instance, hooks the visualizer and cursor, and pushes every alive location into the
 * locations layer. Each frame, Update sends pointer clicks either to the current location or to
 * the HUD bar and picks the cursor. The raven flight coroutines temporarily push a RavenFlight
 * scene. Close unlinks the locations, unregisters the bar events and clears Instance.
 */
using System.Collections.Generic;
using System.Collections;
using Sugar;
using Sugar.Common;
using Lime;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Scenes;
using MM6.Shell.Core;
using MM6.Shell.GameScreenHelpers;
using MM6.RavenRelated;

namespace MM6.Shell
{
	public class GameScreen : Dialog
	{
		public static GameScreen Instance;

		Widget locationsLayer;
		public HUD HUD;
		public BBT BBT;
		public Monologue Monologue;
		public LocationSign LocationSign;
		public Workflow Workflow = new Workflow();

		/// <summary>
		/// Hides the base field with a typed view. The cast holds because the constructor passes a
		/// Scenes.GameScreen.
		/// </summary>
		protected new Scenes.GameScreen scene
		{
			get { return (Scenes.GameScreen)base.scene; }
		}

		public bool IsRavenInFlight { get; private set; }

		public GameScreen() : base(new Scenes.GameScreen(), "Show")
		{
			Instance = this;

			locationsLayer = scene._Locations.It;
			HUD = new HUD(scene._HUD);
			BBT = new BBT(scene._BBT);
			LocationSign = new LocationSign(scene._LocationSign);
			Monologue = new Monologue(scene._Monologue);
			// Workflow tasks advance on every update of the scene widget.
			scene.Widget.Updated += Workflow.Update;

			The.Game.Cursor.SetGameScreenLayer(scene._Cursors.It);
			The.Game.Visualizer.StateRefreshed = OnStateRefresh;
			The.Game.Visualizer.SetScreenFrame(scene._FlightAnimations);

			PushAliveLocations();
			HUD.OnLocationChanged();
			HUD.Bar.RegisterEvents();

			HUD.CloversControl.StartUp();
			// The clover counter shows a fixed requirement of 70 against the profile's collected
			// count, and then the current location refreshes it.
			HUD.CloversControl.SetNeedCloversCount(70);
			HUD.CloversControl.SetHaveCloversCount(The.Profile.CloversCollected);
			The.Game.CurrentLocation.RefreshCloversControl();

			SetBackButtonCursorUpdating();
			SetHintSolveButtonsVisibility();
		}

		void SetBackButtonCursorUpdating()
		{
			var backButton = (Button)GetBackButton();
			backButton.Clicked += SetWalkDownCursor;
			// While the pointer hovers the back button, the walk-down cursor is forced every
			// frame. Clicking the button also sets it.
			UpdateHandler updater = delta => { if (backButton.IsMouseOver()) SetWalkDownCursor(); };
			backButton.Updating += updater;
		}

		void SetWalkDownCursor()
		{
			Cursor.Want(CursorType.WalkDown);
			// Applying right away keeps the cursor from waiting for the normal cursor resolution.
			Cursor.ApplyWantedCursor();
		}

		void SetHintSolveButtonsVisibility()
		{
			if (!The.Profile.DifficultySettings.IsHintOn) {
				The.GameScreen.HUD.HintControl.GetBtnHintWidget().Visible = false;
			}
			if (!The.Profile.DifficultySettings.IsSolveOn) {
				The.GameScreen.HUD.HintControl.GetBtnSolveWidget().Visible = false;
			}
		}

		private void PushAliveLocations()
		{
			// Every alive location is attached, but only the current one receives OnEnter.
			foreach (var location in The.Game.Locations.AliveLocations()) {
				location.PushToNode(locationsLayer);
			}
			The.Game.CurrentLocation.OnEnter();
		}

		public override void Close()
		{
			foreach (var location in The.Game.Locations.AliveLocations()) {
				location.Unlink();
			}
			// Bar events are unregistered here to match RegisterEvents in the constructor.
			// Instance is cleared before the base close.
			HUD.Bar.UnregisterEvents();
			Instance = null;
			base.Close();
		}

		void OnStateRefresh()
		{
			The.Game.CurrentLocation.OnStateRefresh();
			HUD.OnStateRefresh();
		}

		/// <summary>
		/// Use PushCurrentLocation when the location's node is not yet attached.
		/// OnChangeLocationWithoutPush only refreshes the HUD and hides BBT.
		/// </summary>
		public void PushCurrentLocation()
		{
			The.Game.CurrentLocation.PushToNode(locationsLayer);
			OnChangeLocationWithoutPush();
		}

		public void OnChangeLocationWithoutPush()
		{
			HUD.OnLocationChanged();
			BBT.Hide();
		}

		public Widget GetOverHUDLayer()
		{
			return scene._OverHUDLayer.It;
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			scene._AutoPlayIndicator.Visible = Scenario.IsAutoPlayModeOn;
			Updated_ProcessPointerClicksAndMovement();
		}

		void Updated_ProcessPointerClicksAndMovement()
		{
			// Outside the HUD, clicks go to the current location unless it is locked, but the
			// cursor is still updated. Over the HUD, the first matching case picks the cursor:
			// raven tool, any other held tool, combinable slot, back button, raven widget, then
			// arrow. Presses go to the bar.
			if (HUD == null)
				return;
			if (!HUD.IsMouseOver()) {
				if (!The.Game.CurrentLocation.IsLocked) {
					if (Input.WasMousePressed()) {
						The.Game.CurrentLocation.OnMouseDown();
					}
					if (Input.WasMouseReleased()) {
						The.Game.CurrentLocation.OnMouseUp();
					}
				}
				The.Game.Cursor.TryChange();
			}
			else {
				if (The.Game.Cursor.Tool != null && The.Game.Cursor.Tool.Id == "Raven") {
					Cursor.Want(CursorType.Raven);
				}
				else if (The.Game.Cursor.Tool != null){
					Cursor.Want(CursorType.Invisible);
				}
				else if (HUD.Bar.InventoryTab.IsActiveCombineToolUnderCursor()){
					Cursor.Want(CursorType.Zoom);
				}
				else if (GetBackButton().IsMouseOver()) {
					Cursor.Want(CursorType.WalkDown);
				}
				else if (HUD.RavenRing.GetRavenWidget().IsMouseOver()){
					Cursor.Want(CursorType.Grab);
				}
				else {
					Cursor.Want(CursorType.Arrow);
				}
				if (Input.WasMousePressed()) {
					HUD.Bar.OnMouseDown();
				}
			}
		}

		public void PushNode(Frame ravenFrame)
		{
			scene.Widget.PushNode(ravenFrame);
		}

		/// <summary>
		/// Coroutine that flies the raven to a target by rewriting the end of a spline. The target
		/// is converted into the spline's 0..1 space; for example, (300,150) in a 600x300 spline
		/// gives (0.5,0.5). The penultimate point keeps its old offset from the last point, so the
		/// curve arrives from the same direction. IsRavenInFlight stays true until the animation
		/// ends and the temporary scene is unlinked.
		/// </summary>
		public IEnumerator<object> FlyRavenTo(Widget target, bool near = false)
		{
			IsRavenInFlight = true;
			// This local hides the scene property for the rest of the method.
			RavenFlight scene = new RavenFlight();
			PushNode(scene.It);
			HUD.HideRaven(false);
			if (near) {
				var targetPosition = target.CalcPositionInSpaceOf(scene._FlyNearSpline.It);
				targetPosition /= scene._FlyNearSpline.It.Size;
				var lastPoint = scene._FlyNearSpline.It.Find<SplinePoint>("LastPoint");
				var penultPoint = scene._FlyNearSpline.It.Find<SplinePoint>("PenultPoint");
				var penultDelta = (penultPoint.Position - lastPoint.Position);
				lastPoint.Position = targetPosition;
				penultPoint.Position = targetPosition + penultDelta;
				yield return scene._RavenFlyNear.RunAnimationStart();
			}
			else {
				var targetPosition = target.CalcPositionInSpaceOf(scene._FlyAwaySpline.It);
				targetPosition /= scene._FlyAwaySpline.It.Size;
				var lastPoint = scene._FlyAwaySpline.It.Find<SplinePoint>("LastPoint");
				var penultPoint = scene._FlyAwaySpline.It.Find<SplinePoint>("PenultPoint");
				var penultDelta = (penultPoint.Position - lastPoint.Position);
				lastPoint.Position = targetPosition;
				penultPoint.Position = targetPosition + penultDelta;
				yield return scene._RavenFlyAway.RunAnimationStart();
			}
			scene.It.Unlink();
			IsRavenInFlight = false;
		}

		public IEnumerator<object> FlyRavenDownToHUD()
		{
			IsRavenInFlight = true;
			RavenFlight scene = new RavenFlight();
			PushNode(scene.It);
			// The HUD raven is shown between the start and hide animations, so it reappears as the
			// flight ends.
			yield return scene._RavenFlyBack.RunAnimationStart();
			HUD.ShowRaven(false);
			yield return scene._RavenFlyBack.RunAnimationHide();
			scene.It.Unlink();
			IsRavenInFlight = false;
		}

		public Widget GetBackButton()
		{
			return scene._HUD._Bar._BackButton.It;
		}

		public void StateRefresh()
		{
			OnStateRefresh();
		}

		[ButtonHandler("@BtnMenu")]
		void BtnMenuClick()
		{
			// The menu opens only when the current location has no running workflow tasks. Scene
			// animation is paused while it is open and restored when it closes. Closing the game
			// from the menu closes this screen.
			if (The.Game.CurrentLocation.Workflow.TaskCount == 0) {
				scene.It.AnimationSpeed = 0;
				var inGameMenu = new InGameMenu();
				inGameMenu.Closed += () => scene.It.AnimationSpeed = 1;
				inGameMenu.GameClosed += () => Close();
			}
		}

		[ButtonHandler("@BtnRaven")]
		void BtnRavenClick()
		{
			The.Game.Cursor.Tool = The.Warehouse.Tools["Raven"];
		}

		[ButtonHandler("@BtnPuzzleReset")]
		void BtnPuzzleResetClick()
		{
			var location = The.Game.CurrentLocation;
			PuzzlePlugin puzzlePlugin;
			if (location.TryGetPlugin(out puzzlePlugin)) {
				puzzlePlugin.ResetPuzzle();
			}
		}	

		[ButtonHandler("@BtnLock")]
		void BtnLockClick()
		{
			HUD.LockRing.IsLocked = !HUD.LockRing.IsLocked;
			// The lock state is copied into the profile so it is kept with the player's data.
			The.Profile.IsHUDLocked = HUD.LockRing.IsLocked;
		}

		[ButtonHandler("@BackButton")]
		void BackButtonClick()
		{
			The.Game.CurrentLocation.TryExitBack();
		}

		public void PushTutorial(TutorialScene tutorialScene)
		{
			tutorialScene.PushToNode(scene._Tutorials.It);
			// The tutorial is expanded to fill the container after it is attached.
			// IsTutorialContainerEmpty reports whether any tutorial is still attached.
			tutorialScene.ExpandToContainer();
		}

		public bool IsTutorialContainerEmpty()
		{
			return scene._Tutorials.It.Nodes.Count == 0;
		}
	}
}
