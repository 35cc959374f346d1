/*
 * Wraps the river scene file in a Lime.Frame, exposed as It, with Visible forwarded to the widget.
 */
namespace MM6.Scenes
{
	public class B03_River : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B03_River()
		{
			Widget = new Lime.Frame("Locations/Chapter_B/B03_River/B03_River.scene");
		}
	}
}
