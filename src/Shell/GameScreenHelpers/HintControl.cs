/*
 * Runs the HUD hint and puzzle controls every frame. Update advances the game's hint timer, maps
 * the hint charge onto the fill animation and the Lamp, and enables the hint button. When the
 * location has a PuzzlePlugin, it does the same for the solve (skip) and bisque buttons. Each
 * "charged" Lamp effect fires on the frame a button goes from disabled to enabled, because Enabled
 * is read before it is reassigned. The click handlers spend hints, skips or bisques through the
 * plugins or the scenario.
 */
using Lime;
using Sugar;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using static MM6.Scenes.GameScreen.HUD;

namespace MM6.Shell.GameScreenHelpers
{
	public class HintControl
	{
		MM6.Scenes.GameScreen.HUD.HintControl scene;
		/// <summary>
		/// Static, so it applies to every instance; while true, BtnHintClick does nothing.
		/// </summary>
		public static bool IsHintsOff;
		bool isHint = true;
		public Lamp Lamp;

		public HintControl(MM6.Scenes.GameScreen.HUD.HintControl scene)
		{
			Lamp = new Lamp(scene);
			this.scene = scene;	
			scene.It.Updated += Update;
			scene._BtnBisque.Visible = false;
			scene._BtnBisque.It.Clicked = BtnBisqueClick;
			scene._BtnSolve.It.Clicked = BtnSolveClick;
			scene._BtnHint.It.Clicked = BtnHintClick;
		}

		public void ShowPuzzle()
		{
			if (isHint)
			{
				isHint = false;
				scene.RunAnimationShowPuzzle();
			}
		}

		public void ShowHint()
		{
			if (!isHint)
			{
				isHint = true;
				scene.RunAnimationShowHint();
			}
		}

		void Update(float delta)
		{
			The.Game.UpdateFromHUD(delta);
			Lamp.RefreshHintCharge(The.Game.HintCharge);
			RefreshHintCharge(The.Game.HintCharge);
			if(!scene._BtnHint.It.Enabled && The.Game.IsHintEnabled)
			{
				Lamp.ShowChargedHintEffect();
			}
			scene._BtnHint.It.Enabled = The.Game.IsHintEnabled;
			UpdatePuzzleControls(delta);
			// Cheat key Z uses the hint when it is usable and otherwise triggers solve.
			if (Cheats.Enabled && Input.WasKeyPressed(Key.Z))
			{
				if(scene._BtnHint.It.GloballyVisible && scene._BtnHint.It.Enabled && The.Game.IsHintEnabled)
				{
					BtnHintClick();
				}
				else
				{
					BtnSolveClick();
				}
			}
		}

		/// <summary>
		/// Linearly maps factor onto the time between markers 1 and 2 and rounds it. Example:
		/// marker times 10 and 50 with factor 0.25 give 10 + 40 × 0.25 = 20. The widget needs at
		/// least three markers.
		/// </summary>
		void RefreshHintCharge(float factor)
		{
			var widget = scene._HintFillGroup.It;
			var startMarker = widget.Markers[1];
			var endMarker = widget.Markers[2];
			widget.AnimationTime = NumericExtensions.Round(startMarker.Time + (endMarker.Time - startMarker.Time) * factor);
		}

		void RefreshSkipCharge(float factor)
		{
			var widget = scene._SolveFillGroup.It;
			var startMarker = widget.Markers[1];
			var endMarker = widget.Markers[2];
			widget.AnimationTime = NumericExtensions.Round(startMarker.Time + (endMarker.Time - startMarker.Time) * factor);
		}

		void UpdatePuzzleControls(float delta)
		{
			PuzzlePlugin plugin;
			// Without a PuzzlePlugin, the solve and bisque buttons keep whatever Enabled state
			// they had.
			if (The.Game.CurrentLocation.TryGetPlugin(out plugin))
			{
				if(plugin.IsActive){
					plugin.UpdateFromHUD(delta);
				}
				Lamp.RefreshSkipCharge(plugin.SkipCharge);
				RefreshSkipCharge(plugin.SkipCharge);
				if (!scene._BtnSolve.It.Enabled && plugin.IsSkipEnabled)
				{
					Lamp.ShowChargedSkipEffect();
				}
				if (!scene._BtnBisque.It.Enabled && plugin.IsBisqueEnabled)
				{
					Lamp.ShowChargedBisqueEffect();
				}
				scene._BtnSolve.It.Enabled = plugin.IsSkipEnabled;
				scene._BtnBisque.It.Enabled = plugin.IsBisqueEnabled;
			}
		}

		void BtnSolveClick()
		{
			PuzzlePlugin plugin;
			// Skip is attempted only when the plugin reports it enabled.
			if (The.Game.CurrentLocation.TryGetPlugin(out plugin) && plugin.IsSkipEnabled)
			{
				Lamp.ShowUseSkipEffect();
				plugin.TrySkipPuzzle();
			}
		}

		void BtnBisqueClick()
		{
			PuzzlePlugin plugin;
			if (The.Game.CurrentLocation.TryGetPlugin(out plugin))
			{
				Lamp.ShowUseBisqueEffect();
				plugin.TryBisquePuzzle();
			}
		}

		void BtnHintClick()
		{
			// A hint is spent only if hints are charged, the location is unlocked and hints are
			// not switched off globally.
			if (The.Game.IsHintEnabled && !The.Game.CurrentLocation.IsLocked && !IsHintsOff)
			{
				Lamp.ShowUseHintEffect();
				var plugin = The.Game.CurrentLocation.GetHOPlugin();
				InteractiveHOPlugin interactiveHOPlugin = null;
				The.Game.CurrentLocation.TryGetPlugin(out interactiveHOPlugin);
				// The scenario hint runs when the hidden-object plugin gives no hint. If the
				// location has an InteractiveHOPlugin, the scenario hint runs even after the
				// plugin hint has run.
				bool runHint = plugin != null && plugin.TryRunHint(Lamp.ItemOnScanner);
				var isScripted = (interactiveHOPlugin != null);
				if (!runHint || isScripted)
				{
					The.Game.Scenario.RunHint();
				}
			}
		}

		public Widget GetBtnHintWidget()
		{
			return scene._BtnHint.It;
		}

		public Widget GetBtnSolveWidget()
		{
			return scene._BtnSolve.It;
		}
	}
}
