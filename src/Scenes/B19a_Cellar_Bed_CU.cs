/*
 * Loads the bed close-up scene into a Frame; It casts the stored widget back, and Visible forwards
 * its visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class B19a_Cellar_Bed_CU : ParsedWidget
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

		public B19a_Cellar_Bed_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B19a_Cellar_Bed_CU/B19a_Cellar_Bed_CU.scene");
		}
	}
}
