/*
 * Wraps the scene at the same path the B04k_Wharf_Roses_CU location's GetPath returns, and exposes
 * it as a Lime.Frame with a pass-through Visible.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class B04k_Wharf_Roses_CU : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B04k_Wharf_Roses_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_B/B04k_Wharf_Roses_CU/B04k_Wharf_Roses_CU.scene");
		}
	}
}
