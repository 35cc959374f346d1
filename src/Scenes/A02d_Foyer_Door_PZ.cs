/*
 * Loads the foyer-door puzzle scene as a Lime Frame; It returns that widget typed as Frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class A02d_Foyer_Door_PZ : ParsedWidget
	{
		public global::Lime.Frame It => (global::Lime.Frame)this.Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public A02d_Foyer_Door_PZ()
		{
			Widget = new Frame("Locations/Chapter_A/A02d_Foyer_Door_PZ/A02d_Foyer_Door_PZ.scene");
		}
	}
}
