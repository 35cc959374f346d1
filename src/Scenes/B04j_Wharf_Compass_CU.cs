/*
 * Loads the compass close-up scene into a Frame, exposed through It, with Visible forwarding to
 * the widget's own visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class B04j_Wharf_Compass_CU : ParsedWidget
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

		public B04j_Wharf_Compass_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B04j_Wharf_Compass_CU/B04j_Wharf_Compass_CU.scene");
		}
	}
}
