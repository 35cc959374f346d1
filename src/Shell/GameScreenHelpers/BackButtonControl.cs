/*
 * Shows the HUD back button only while the current location's frame contains at least one ExitArea
 * flagged as a back exit. isVisible starts true and guards Show and Hide, so each animation runs
 * only on a real change of state.
 */
using Lime;
using Kumquat;
using Sugar;

namespace MM6.Shell.GameScreenHelpers
{
	public class BackButtonControl 
	{
		MM6.Scenes.GameScreen.HUD.Bar.BackButtonControl scene;
		bool isVisible = true;

		public BackButtonControl(MM6.Scenes.GameScreen.HUD.Bar.BackButtonControl scene) 
		{
			this.scene = scene;
		}

		void Show()
		{
			if (!isVisible)
			{
				isVisible = true;
				scene.RunAnimationShow();
			}
		}

		void Hide()
		{
			if (isVisible)
			{
				isVisible = false;
				scene.RunAnimationHide();
			}
		}

		public void UpdateVisibility()
		{
			var loc = The.Game.CurrentLocation;
			bool isExitBack = false;
			// Every descendant is scanned without stopping early; one back exit is enough to set
			// the flag.
			foreach (var exit in loc.Frame.Descendants<ExitArea>())
			{
				if (exit.IsExitBack)
				{
					isExitBack = true;
				}
			}
			if (isExitBack)
			{
				Show();
			}
			else
			{
				Hide();
			}
		}
	}
}
