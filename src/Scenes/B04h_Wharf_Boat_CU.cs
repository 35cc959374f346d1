/*
 * Loads the boat close-up scene into a Frame and exposes it through It and Visible, both
 * forwarding to the stored widget.
 */
using Lime;

namespace MM6.Scenes
{
	public class B04h_Wharf_Boat_CU : ParsedWidget
	{
		public Lime.Frame It
		{
			get { return (Frame) Widget; }
		}

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B04h_Wharf_Boat_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B04h_Wharf_Boat_CU/B04h_Wharf_Boat_CU.scene");
		}
	}
}
