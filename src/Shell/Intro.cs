/*
 * Plays the intro movie as a dialog. Each update hides the cursor after 3 s without mouse movement
 * and brings the arrow back on any move. It starts the intro music once, 0.2 s in, and closes the
 * dialog when both the scene animation and the movie have stopped.
 */
using Lime;
using Kumquat;
using MM6.Shell.Core;

namespace MM6.Shell
{
	public class Intro : Dialog
	{
		protected new MM6.Scenes.Intro scene { get { return (MM6.Scenes.Intro)base.scene; } }

		Movie movie;
		float? delayTimer;
		private Vector2 lastMousePosition;
		private float cursorOffTimer;

		public Intro() : base(new MM6.Scenes.Intro(), "Show")
		{
			movie = scene._Movie.It;
			delayTimer = 0.0f;
			cursorOffTimer = 0f;
			lastMousePosition = Input.MousePosition;
		}

		protected override void Update(float delta)
		{
			base.Update(delta);

			if (lastMousePosition == Input.MousePosition) {
				cursorOffTimer += delta;
			} else {
				cursorOffTimer = 0f;
				lastMousePosition = Input.MousePosition;
				Cursor.Want(CursorType.Arrow);
			}
			if (cursorOffTimer > 3f) {
				Cursor.Want(CursorType.Invisible);
			}

			if (delayTimer != null) {
				delayTimer += delta;
				if (delayTimer.Value > 0.2f) {
					delayTimer = null;
					The.SoundManager.PlayMusic("Intro_MM6_FULL", false);
				}
			}
			if (scene.Widget.IsStopped && ((MovieTexture)movie.Texture).Stopped) {
				The.SoundManager.PlayMusic(null, true);
				Hide("Hide");
			}
		}

		/// <summary>
		/// Skip only stops the movie. Update closes the dialog once the scene animation has also
		/// stopped.
		/// </summary>
		[ButtonHandler("@BtnSkip")]
		void BtnSkipClick()
		{
			((MovieTexture)movie.Texture).Stop();
		}

	}
}
