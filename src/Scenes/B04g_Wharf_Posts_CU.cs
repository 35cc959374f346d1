/*
 * Wraps the B04g wharf-posts scene as a parsed widget. Its Frame is created from the scene path,
 * and RunAnimationIdle starts "Idle" and returns that frame for chaining.
 */
using Lime;

namespace MM6.Scenes
{
	public class B04g_Wharf_Posts_CU : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B04g_Wharf_Posts_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B04g_Wharf_Posts_CU/B04g_Wharf_Posts_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame) Widget;
		}
	}
}
