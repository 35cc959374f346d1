/*
 * Loads the corner close-up scene as a Lime Frame; It returns that same widget typed as Frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class B17f_RussianCorner_CU : ParsedWidget
	{
		public global::Lime.Frame It => (global::Lime.Frame)this.Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B17f_RussianCorner_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B17f_RussianCorner_CU/B17f_RussianCorner_CU.scene");
		}
	}
}
