/*
 * Splash dialog that calls Hide("Hide") once, on the first frame its scene widget stops running.
 * isHidden prevents the call from repeating.
 */
using Lime;
using MM6.Shell.Core;
using MM6.Scenes;

namespace MM6.Shell
{
	public class Splash : Dialog
	{
		bool isHidden;

		public Splash() : base(new Scenes.Splash(), "Show")
		{
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			if (!scene.Widget.IsRunning && !isHidden) {
				isHidden = true;
				Hide("Hide");
			}
		}
	}
}
