/*
 * Wraps the B04d wharf-trees scene as a parsed widget. Besides Idle, it offers RunAnimationFall,
 * which starts the same "Fall" animation the location plays when its BeaverFree check passes.
 */
using Lime;

namespace MM6.Scenes
{
	public class B04d_Wharf_Trees_CU : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B04d_Wharf_Trees_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B04d_Wharf_Trees_CU/B04d_Wharf_Trees_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame) Widget;
		}
		public Frame RunAnimationFall()
		{
			Widget.RunAnimation("Fall");
			return (Frame) Widget;
		}
	}
}
