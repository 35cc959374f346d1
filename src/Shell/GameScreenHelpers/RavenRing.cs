/*
 * Animates the HUD raven: a focus or unfocus animation on hover, random idle animations while it
 * is not hovered, and show and hide animations guarded by isVisible.
 */
using Lime;
using static MM6.Scenes.GameScreen.HUD;

namespace MM6.Shell.GameScreenHelpers
{
	public class RavenRing
	{
		MM6.Scenes.GameScreen.HUD.RavenRing scene;
		bool isRavenHovered = false;
		bool isVisible = true;
		float ravenActionTimer = 3;
		public RavenRing(MM6.Scenes.GameScreen.HUD.RavenRing scene)
		{
			this.scene = scene;
			scene.It.Updated += Update;
		}

		void Update(float delta)
		{
			// Hover changes are handled only while neither the over-group nor the focus animation
			// is running, so they never interrupt each other. isRavenHovered remembers the last
			// state acted on.
			if (!scene._RavenOverGroup.It.IsRunning && !scene._RavenFocus.It.IsRunning)
			{
				if (!isRavenHovered && scene._BtnRaven.It.IsMouseOver())
				{
					isRavenHovered = true;
					scene._RavenFocus.RunAnimationFocus();
				}
				if (isRavenHovered && !scene._BtnRaven.It.IsMouseOver())
				{
					scene._RavenOverGroup.RunAnimationUnfocus();
					isRavenHovered = false;
				}
			}

			// The idle countdown starts at 3 seconds, then resets to a random 2.5–4 seconds after
			// each idle animation. It pauses while the still animation plays or the raven is
			// hovered.
			if (!isRavenHovered && scene._RavenStill.It.IsStopped)
			{
				ravenActionTimer -= delta;
				if (ravenActionTimer < 0)
				{
					ravenActionTimer = Mathf.RandomFloat(2.5f, 4);

					var n = Mathf.RandomInt(0, 1);

					// Only 0 and 1 have a case; any other value plays nothing.
					switch (n)
					{
						case 0: scene._RavenStill.RunAnimationArmPit(); break;
						case 1: scene._RavenStill.RunAnimationWhat(); break;
					}
				}
			}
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

		public Widget GetRavenWidget()
		{
			return scene._BtnRaven.It;
		}
	}
}
