/*
 * Loads the right museum cabinet close-up scene into a Frame; It returns the stored widget as a
 * Frame and Visible forwards to it.
 */
using Lime;

namespace MM6.Scenes
{
	public class B17d_Museum_Cabinet_Right_CU : ParsedWidget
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

		public B17d_Museum_Cabinet_Right_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B17d_Museum_Cabinet_Right_CU/B17d_Museum_Cabinet_Right_CU.scene");
		}
	}
}
