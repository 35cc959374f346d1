/*
 * Wraps the B10b carousel front scene, creating its Frame from the scene path. It has no animation
 * methods, only It and Visible.
 */
using Lime;

namespace MM6.Scenes
{
	public class B10b_Shed_Carousel_Front_CU : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B10b_Shed_Carousel_Front_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B10b_Shed_Carousel_Front_CU/B10b_Shed_Carousel_Front_CU.scene");
		}
	}
}
