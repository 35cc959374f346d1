/*
 * Wraps the B03c river-trough scene as a parsed widget. It loads the same scene path that the
 * matching location returns from GetPath, and RunAnimationIdle returns the frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class B03c_River_Trough_CU : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B03c_River_Trough_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B03c_River_Trough_CU/B03c_River_Trough_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame) Widget;
		}
	}
}
