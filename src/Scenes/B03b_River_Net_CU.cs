/*
 * Wraps the B03b river-net scene as a parsed widget. The constructor creates the Frame, It and
 * Visible forward to it, and RunAnimationIdle starts "Idle" and returns the frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class B03b_River_Net_CU : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B03b_River_Net_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B03b_River_Net_CU/B03b_River_Net_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame) Widget;
		}
	}
}
