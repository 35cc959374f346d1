/*
 * Loads the museum drawing puzzle scene into a Frame, exposed through It, with Visible reading and
 * writing the widget's visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class B18_Museum_Drawing_PZ : ParsedWidget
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

		public B18_Museum_Drawing_PZ()
		{
			Widget = new Frame("Locations/Chapter_B/B18_Museum_Drawing_PZ/B18_Museum_Drawing_PZ.scene");
		}
	}
}
