/*
 * Loads the street scene into a Frame and exposes only the cast root and its visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class D01_LondonStreet : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public D01_LondonStreet()
		{
			Widget = new Frame("Locations/Chapter_D/D01_LondonStreet/D01_LondonStreet.scene");
		}
	}
}
