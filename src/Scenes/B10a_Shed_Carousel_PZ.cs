/*
 * Wraps the B10a carousel scene: the constructor creates its Frame from the scene path, and It and
 * Visible forward to that widget.
 */
using Lime;

namespace MM6.Scenes
{
	public class B10a_Shed_Carousel_PZ : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B10a_Shed_Carousel_PZ()
		{
			Widget = new Frame("Locations/Chapter_B/B10a_Shed_Carousel_PZ/B10a_Shed_Carousel_PZ.scene");
		}
	}
}
