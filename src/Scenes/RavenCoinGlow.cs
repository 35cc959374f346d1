/*
 * Loads the raven coin glow scene from the Common folder into a Frame. Its Loop animation starts
 * on the root widget, which is returned as a Frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class RavenCoinGlow : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public RavenCoinGlow()
		{
			Widget = new Frame("Common/RavenCoinGlow.scene");
		}

		public Frame RunAnimationLoop()
		{
			Widget.RunAnimation("Loop");
			return (Frame)Widget;
		}
	}
}
