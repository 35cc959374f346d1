/*
 * Controls the HUD lock ring scene. It plays the transition animation between the Hidden, Compact
 * and Full bar positions and opens or closes the lock. While the puzzle buttons are shown, the
 * ring is forced to Full. Hiding them re-applies wantedPosition through SetPosition.
 */
using Lime;
using Yuki;
using Kumquat;
using Sugar;
using Button = Lime.Button;
using Node = Lime.Node;
using MM6.Gameplay.ScenarioHelpers;
using Debug = Lime.Debug;
using static MM6.Scenes.GameScreen.HUD;
using Bar = MM6.Scenes.GameScreen.HUD.Bar;


namespace MM6.Shell.GameScreenHelpers
{
	public class LockRing
	{
		MM6.Scenes.GameScreen.HUD.LockRing scene;

		Bar.Position currentPosition;
		/// <summary>
		/// Position most recently asked for through SetPosition, kept even while the puzzle buttons
		/// override what is shown.
		/// </summary>
		Bar.Position wantedPosition;
		bool isLocked = false;
		public bool IsLocked
		{
			get
			{
				return isLocked;
			}
			set
			{
				SetIsLocked(value);
			}
		}
		bool isPuzzleButtonsVisible;
 
		public LockRing(MM6.Scenes.GameScreen.HUD.LockRing scene)
		{
			this.scene = scene;
			// Assigned rather than added, so this replaces any earlier click handler on the info
			// button.
			scene._PuzzleControls._BtnPuzzleInfo.It.Clicked = BtnPuzzleInfoClick;
		}

		public void SetPosition(Bar.Position position)
		{
			wantedPosition = position;

			// Example: with the puzzle buttons visible, SetPosition(Compact) records Compact but
			// keeps the ring at Full, and no animation runs if it is already Full.
			if (isPuzzleButtonsVisible)
			{
				position = Bar.Position.Full;
			}

			// Requesting the current position plays nothing; only the six distinct pairs of the
			// three positions have animations.
			if (position != currentPosition)
			{
				if (currentPosition == Bar.Position.Hidden && position == Bar.Position.Compact)
					scene.RunAnimationHiddenToCompact();
				if (currentPosition == Bar.Position.Hidden && position == Bar.Position.Full)
					scene.RunAnimationHiddenToInvisible();
				if (currentPosition == Bar.Position.Compact && position == Bar.Position.Hidden)
					scene.RunAnimationCompactToHidden();
				if (currentPosition == Bar.Position.Compact && position == Bar.Position.Full)
					scene.RunAnimationCompactToInvisible();
				if (currentPosition == Bar.Position.Full && position == Bar.Position.Compact)
					scene.RunAnimationInvisibleToCompact();
				if (currentPosition == Bar.Position.Full && position == Bar.Position.Hidden)
					scene.RunAnimationInvisibleToHidden();

				currentPosition = position;
			}
		}

		void SetIsLocked(bool value)
		{
			isLocked = value;

			// No equality check, so setting the same value replays the close or open animation.
			if (isLocked)
			{
				scene._Lock.RunAnimationClose();
			}
			else
			{
				scene._Lock.RunAnimationOpen();
			}
		}

		public void ShowPuzzleButtons()
		{
			if (!isPuzzleButtonsVisible)
			{
				isPuzzleButtonsVisible = true;
				SetPosition(Bar.Position.Full);
				scene._PuzzleControls.RunAnimationShow();
			}
		}

		public void HidePuzzleButtons()
		{
			if (isPuzzleButtonsVisible)
			{
				// Cleared before SetPosition, otherwise the override would force Full again.
				isPuzzleButtonsVisible = false;
				SetPosition(wantedPosition);
				scene._PuzzleControls.RunAnimationHide();
			}
		}

		void BtnPuzzleInfoClick()
		{
			The.GameScreen.HUD.Bar.PuzzleTab.ToggleInfoVisibility();
		}

		public Widget GetPuzzleInfoButton()
		{
			return scene._PuzzleControls._BtnPuzzleInfo.It;
		}

		public Widget GetPuzzleResetButton()
		{
			return scene._PuzzleControls._BtnPuzzleReset.It;
		}

	}
}
