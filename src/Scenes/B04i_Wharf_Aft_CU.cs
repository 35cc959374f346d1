/*
 * Loads the aft close-up scene into a Frame; It casts the stored widget back, and Visible reads
 * and writes its visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class B04i_Wharf_Aft_CU : ParsedWidget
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

		public B04i_Wharf_Aft_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B04i_Wharf_Aft_CU/B04i_Wharf_Aft_CU.scene");
		}
	}
}
