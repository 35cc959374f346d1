/*
 * Drives a HUD bar that holds four tabs, one active at a time, and slides it between hidden,
 * compact and full positions. The constructor builds every tab from the scene's widgets and makes
 * the inventory tab active, and the caller passes register, location, refresh and mouse events on
 * to all tabs or to the active one. On each scene update the bar works out a wanted position from
 * the mouse hover areas, the active tab's requirements and the lock ring. When no animation is
 * running, it plays the matching transition and records the new position right away.
 */
using System.Collections.Generic;

namespace MM6.Shell.GameScreenHelpers
{
	public class Bar
	{
		public enum TabType
		{
			Inventory,
			Objects,
			InteractiveHO,
			Puzzle
		}

		public enum Position
		{
			Hidden,
			Compact,
			Full,
		}

		Scenes.GameScreen.HUD.Bar scene;

		Dictionary<TabType, Tab> tabs = new Dictionary<TabType, Tab> ();
		Tab activeTab;
		/// <summary>
		/// position is the position the last transition was started toward, and wantedPosition is
		/// the target that Update moves to; both start as Hidden, the first enum value.
		/// </summary>
		Position position;
		Position wantedPosition;
		LockRing lockRing;

		TabType currentTabType;

		public InventoryTab InventoryTab { get { return (InventoryTab)tabs[TabType.Inventory]; } }
		public InteractiveHOTab InteractiveHOTab { get { return (InteractiveHOTab)tabs[TabType.InteractiveHO]; } }
		public PuzzleTab PuzzleTab { get { return (PuzzleTab)tabs[TabType.Puzzle]; } }
		public ObjectsTab ObjectsTab { get { return (ObjectsTab)tabs[TabType.Objects]; } }

		public bool IsStopped { get { return scene.It.IsStopped; } }
		public Position CurrentPosition { get { return position; } }

		public Bar (Scenes.GameScreen.HUD.Bar bar, Lamp lamp, LockRing lockRing, CloversControl cloversControl)
		{
			scene = bar;
			this.lockRing = lockRing;

			bar.It.Updated += Update;			

			tabs[TabType.Inventory] = new InventoryTab(bar._TabInventory, bar._InventoryToolTip, bar._HUDBarCorners);
			tabs[TabType.Objects] = new ObjectsTab(bar._TabObjects, lamp);
			tabs[TabType.InteractiveHO] = new InteractiveHOTab(bar._TabInteractiveHO);
			tabs[TabType.Puzzle] = new PuzzleTab(bar._TabPuzzle, lockRing, cloversControl);

			ShowTab(TabType.Inventory);
		}

		public void RegisterEvents ()
		{
			foreach (var tabInfo in tabs) {
				tabInfo.Value.RegisterEvents ();
			}
		}

		public void UnregisterEvents ()
		{
			foreach (var tabInfo in tabs) {
				tabInfo.Value.UnregisterEvents ();
			}
		}

		public void OnMouseDown ()
		{
			activeTab.Click ();
		}

		public void OnLocationChanged ()
		{
			foreach (var tabInfo in tabs) {
				tabInfo.Value.OnLocationChanged ();
			}
		}

		public void OnStateRefresh ()
		{
			foreach (var tabInfo in tabs) {
				tabInfo.Value.OnStateRefresh ();
			}
		}

		void ShowTab (TabType tabType, bool immediately = false)
		{
			foreach (var tabInfo in tabs) {
				if (tabInfo.Key == tabType) {
					tabInfo.Value.Show (immediately);
				} else {
					tabInfo.Value.Hide (immediately);
				}
			}

			currentTabType = tabType;
			activeTab = tabs [tabType];

			// When the bar may not hide, switching tabs sends it straight to the new tab's
			// required position; otherwise the next hover check in Update decides.
			if (!IsHiddenStateAllowed ()) {
				wantedPosition = activeTab.RequiredBarPosition;
			}
		}

		void Update (float delta)
		{
			// The hover checks below test each area's bounding rectangle, and the lines after them
			// switch both areas back to content hit testing.
			scene._StayOpenedArea.It.HitTestMethod = Lime.HitTestMethod.BoundingRect;
			scene._WantToOpenArea.It.HitTestMethod = Lime.HitTestMethod.BoundingRect;
			if (position != Position.Hidden) {
				// An open bar hides when it may hide and the mouse has left the stay-open area, or
				// when the active tab asks for Hidden.
				if ((IsHiddenStateAllowed () && !scene._StayOpenedArea.It.HitTest (Lime.Input.MousePosition)) ||
				    activeTab.RequiredBarPosition == Position.Hidden) {
					wantedPosition = Position.Hidden;
				}
			}

			if (position == Position.Hidden) {
				if (scene._WantToOpenArea.It.IsMouseOver () || !IsHiddenStateAllowed ()) {
					wantedPosition = activeTab.RequiredBarPosition;
				}
			}
			scene._StayOpenedArea.It.HitTestMethod = Lime.HitTestMethod.Contents;
			scene._WantToOpenArea.It.HitTestMethod = Lime.HitTestMethod.Contents;

			// While an animation plays, wantedPosition is kept and applied once it stops; equal
			// positions play nothing, and the six checks cover each ordered pair of distinct
			// positions.
			if (!scene.It.IsRunning) {
				if (position != wantedPosition) {
					if (position == Position.Hidden && wantedPosition == Position.Compact) {
						scene.RunAnimationHiddenToCompact ();
					}
					if (position == Position.Hidden && wantedPosition == Position.Full) {
						scene.RunAnimationHiddenToFull ();
					}
					if (position == Position.Compact && wantedPosition == Position.Hidden) {
						scene.RunAnimationCompactToHidden ();
					}
					if (position == Position.Compact && wantedPosition == Position.Full) {
						scene.RunAnimationCompactToFull ();
					}
					if (position == Position.Full && wantedPosition == Position.Compact) {
						scene.RunAnimationFullToCompact ();
					}
					if (position == Position.Full && wantedPosition == Position.Hidden) {
						scene.RunAnimationFullToHidden ();
					}
					// Removing the handler before adding it keeps a single subscription however
					// many moves start.
					scene.It.AnimationStopped -= RefreshArrowsAfterMove;
					scene.It.AnimationStopped += RefreshArrowsAfterMove;
					lockRing.SetPosition(wantedPosition);
					// The position changes when the animation starts, not when it ends.
					position = wantedPosition;
				}
			}
		}

		void RefreshArrowsAfterMove ()
		{
			if (InventoryTab != null) {
				if (GameScreen.Instance != null) {
					InventoryTab.RefreshArrowButtons();
				}
			}
		}

		bool IsHiddenStateAllowed ()
		{
			return activeTab.IsHiddenStateAllowed && !lockRing.IsLocked;
		}

		public void WantTab (TabType wantedTabType)
		{
			// Asking for the tab already shown does nothing, so its show animation is not
			// replayed.
			if (currentTabType != wantedTabType) {
				ShowTab (wantedTabType);
			}
		}
	}
}
