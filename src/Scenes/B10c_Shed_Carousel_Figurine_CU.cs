/*
 * Wraps the B10c carousel figurine scene, creating its Frame from the scene path. It has no
 * animation methods, only It and Visible.
 */
using Lime;

namespace MM6.Scenes
{
	public class B10c_Shed_Carousel_Figurine_CU : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B10c_Shed_Carousel_Figurine_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B10c_Shed_Carousel_Figurine_CU/B10c_Shed_Carousel_Figurine_CU.scene");
		}
	}
}
