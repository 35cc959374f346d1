/*
 * Wraps the shed table close-up scene file in a Lime.Frame, exposed as It, with Visible forwarded
 * to the widget.
 */
namespace MM6.Scenes
{
	public class B09c_Shed_Table_CU : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B09c_Shed_Table_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_B/B09c_Shed_Table_CU/B09c_Shed_Table_CU.scene");
		}
	}
}
