/*
 * Builds the in-game HUD controls from the parts of the HUD scene and switches their layout to
 * match what the current location is doing. The constructor wraps each scene part in its control.
 * Bar receives the lamp from HintControl plus LockRing and CloversControl, so those three must
 * exist before Bar is built. Update runs on every Updated event of the scene: it asks
 * GetWantedInterfaceMode for a mode, and ShowInterface reconfigures the controls only when that
 * mode differs from currentInterface. OnLocationChanged and OnStateRefresh pass outside events on
 * to the bar and the back button.
 */
using System;
using Kumquat;
using Lime;
using MM6.Shell.Core;
using MM6.Gameplay.LocationPlugins;

namespace MM6.Shell.GameScreenHelpers
{
	public class HUD
	{
		public enum InterfaceMode
		{
			Inventory,
			HiddenObject,
			InteractiveHO,
			Puzzle,
		}
		/// <summary>
		/// Starts as Inventory, the enum's default value, so the Inventory branch of ShowInterface
		/// runs only after switching back from another mode.
		/// </summary>
		InterfaceMode currentInterface;
		public InterfaceMode CurrentInterface { get { return currentInterface; } }


		MM6.Scenes.GameScreen.HUD scene;
		CompassRing compassRing;
		NewGoalBar newGoalBar;
		BackButtonControl BackButtonControl;
		public GoalsRing GoalsRing;
		public HintControl HintControl;
		public RavenRing RavenRing;
		public CurrentGoalBar CurrentGoalBar;
		public JournalControl JournalControl;
		public CoinMeter CoinMeter;
		public CloversControl CloversControl;
		public LockRing LockRing;
		public Bar Bar;

		public HUD(MM6.Scenes.GameScreen.HUD hudScene)
		{
			this.scene = hudScene;
			this.CurrentGoalBar = new CurrentGoalBar(scene._CurrentGoalBar);
			this.newGoalBar = new NewGoalBar(scene._NewGoalBar);
			this.compassRing = new CompassRing(scene._CompassRing);
			this.GoalsRing = new GoalsRing(scene._GoalsRing);
			this.RavenRing = new RavenRing(scene._RavenRing);
			this.CloversControl = new CloversControl(scene._CloversControl);
			this.HintControl = new HintControl(scene._HintControl);
			this.BackButtonControl = new BackButtonControl(scene._Bar._BackButtonControl);
			this.JournalControl = new JournalControl(scene._JournalControl);
			this.LockRing = new LockRing(scene._LockRing);
			this.CoinMeter = new CoinMeter(scene._CoinMeter);
			this.Bar = new Bar(scene._Bar, HintControl.Lamp, LockRing, CloversControl);
			// The skip button stays hidden until ShowSkip supplies a handler.
			scene._BtnSkip.Visible = false;
			scene.It.Updated += Update;
		}

		public void Hide()
		{
			scene.RunAnimationHide();
		}

		public void Show()
		{
			scene.RunAnimationShow();
		}

		public void ShowSkip(Action skipHandler)
		{
			scene._BtnSkip.Visible = true;
			// Assigning replaces any earlier handler, so only the latest skip action runs.
			// HideSkip clears it.
			scene._BtnSkip.It.Clicked = skipHandler;
		}

		public void HideSkip()
		{
			scene._BtnSkip.Visible = false;
			scene._BtnSkip.It.Clicked = null;
		}

		public void ShowRaven(bool immediately = false)
		{
			// With immediately set, the widget jumps to the Shown end state; otherwise the Show
			// transition plays.
			if (immediately)
				scene._RavenRing._BtnRavenGroup.RunAnimationShown();
			else
				scene._RavenRing._BtnRavenGroup.RunAnimationShow();
		}

		public void HideRaven(bool immediately = false)
		{
			if (immediately)
				scene._RavenRing._BtnRavenGroup.RunAnimationHidden();
			else
				scene._RavenRing._BtnRavenGroup.RunAnimationHide();
		}

		public bool IsMouseOver()
		{
			return scene.Widget.IsMouseOver();
		}

		public void OnLocationChanged()
		{
			Bar.OnLocationChanged();
			BackButtonControl.UpdateVisibility();
		}

		public void OnStateRefresh()
		{
			Bar.OnStateRefresh();
		}

		void Update(float delta)
		{
			InterfaceMode wantedInterface = GetWantedInterfaceMode();
			ShowInterface(wantedInterface);
		}

		InterfaceMode GetWantedInterfaceMode()
		{
			// The checks run from lowest to highest priority, and each later match overwrites the
			// earlier one. An active puzzle wins over an interactive hidden-object plugin, which
			// wins over a started hidden-object plugin. For example, a location with a started
			// hidden-object plugin and an active puzzle yields Puzzle.
			InterfaceMode wantedInterface = InterfaceMode.Inventory;
			HiddenObjectPlugin hiddenObjectPlugin = The.Game.CurrentLocation.GetHOPlugin();
			if (hiddenObjectPlugin != null && hiddenObjectPlugin.IsStarted) {
				wantedInterface = InterfaceMode.HiddenObject;
			}
			// Only the plugin's presence counts here; no started or active flag is checked.
			if (The.Game.CurrentLocation.TryGetPlugin<InteractiveHOPlugin>()) {
				wantedInterface = InterfaceMode.InteractiveHO;
			}
			PuzzlePlugin puzzlePlugin;
			if (The.Game.CurrentLocation.TryGetPlugin<PuzzlePlugin>(out puzzlePlugin))
			{
				if (puzzlePlugin.IsActive)
					wantedInterface = InterfaceMode.Puzzle;
			}
			return wantedInterface;
		}

		void ShowInterface(InterfaceMode wantedInterface)
		{
			// Without this guard, every frame would repeat the show and hide calls on all the
			// controls.
			if (wantedInterface != currentInterface) {
				switch (wantedInterface) {
					case InterfaceMode.Inventory:
						Bar.WantTab(MM6.Shell.GameScreenHelpers.Bar.TabType.Inventory);
						RavenRing.Show();
						GoalsRing.Show();
						HintControl.ShowHint();
						JournalControl.Show();
						compassRing.Show();
						break;
					case InterfaceMode.HiddenObject:
						Bar.WantTab(MM6.Shell.GameScreenHelpers.Bar.TabType.Objects);
						RavenRing.Hide();
						GoalsRing.Hide();
						HintControl.ShowHint();
						JournalControl.Hide(false);
						compassRing.Hide();
						break;
					case InterfaceMode.InteractiveHO:
						Bar.WantTab(MM6.Shell.GameScreenHelpers.Bar.TabType.InteractiveHO);
						RavenRing.Hide();
						GoalsRing.Hide();
						HintControl.ShowHint();
						JournalControl.Hide(false);
						compassRing.Hide();
						break;
					// Puzzle is the one non-inventory mode that keeps the journal shown, and it
					// calls ShowPuzzle instead of ShowHint.
					case InterfaceMode.Puzzle:
						Bar.WantTab(MM6.Shell.GameScreenHelpers.Bar.TabType.Puzzle);
						RavenRing.Hide();
						GoalsRing.Hide();
						HintControl.ShowPuzzle();
						JournalControl.Show();
						compassRing.Hide();
						break;
				}
				// The mode is stored only after the switch, so each change is applied once.
				currentInterface = wantedInterface;
			}
		}
	}
}
