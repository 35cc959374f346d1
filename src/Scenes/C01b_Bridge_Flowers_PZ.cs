/*
 * Wraps the scene at the C01b_Bridge_Flowers_PZ path as a Lime.Frame. It has no animation
 * shortcuts, only It and a Visible that reads and writes the frame's own flag.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class C01b_Bridge_Flowers_PZ : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public C01b_Bridge_Flowers_PZ()
		{
			Widget = new Lime.Frame("Locations/Chapter_C/C01b_Bridge_Flowers_PZ/C01b_Bridge_Flowers_PZ.scene");
		}
	}
}
