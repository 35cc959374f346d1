/*
 * A HUD ring with a compass button that opens a Map, plus show and hide animations guarded by
 * isVisible. The constructor hooks both the click and the per-frame Update.
 */
using Lime;

namespace MM6.Shell.GameScreenHelpers
{
	public class CompassRing
	{
		MM6.Scenes.GameScreen.HUD.CompassRing scene;
		bool isVisible = true;

		public CompassRing(MM6.Scenes.GameScreen.HUD.CompassRing scene)
		{
			this.scene = scene;
			scene._BtnCompass.It.Clicked += OnBtnCompassClick;
			scene.It.Updated += Update;
		}

		public void Show()
		{
			if (!isVisible)
			{
				isVisible = true;
				scene.RunAnimationShow();
			}
		}

		public void Hide()
		{
			if (isVisible)
			{
				isVisible = false;
				scene.RunAnimationHide();
			}
		}

		void Update(float delta)
		{
			// With cheats on, Escape acts as a click, but only while the button is globally
			// visible and enabled.
			if (
				Cheats.Enabled
				&& Input.WasKeyPressed(Key.Escape)
				&& scene._BtnCompass.It.GloballyVisible 
				&& scene._BtnCompass.It.Enabled
				)
			{
				OnBtnCompassClick();
			}
		}

		void OnBtnCompassClick()
		{
			new Map();
		}
	}
}
