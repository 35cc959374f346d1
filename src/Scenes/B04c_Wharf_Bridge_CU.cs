/*
 * Wraps the bridge close-up scene file in a Lime.Frame, exposed as It, with Visible forwarded to
 * the widget.
 */
namespace MM6.Scenes
{
	public class B04c_Wharf_Bridge_CU : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B04c_Wharf_Bridge_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_B/B04c_Wharf_Bridge_CU/B04c_Wharf_Bridge_CU.scene");
		}
	}
}
