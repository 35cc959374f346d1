/*
 * Wraps the bag hidden-object scene file in a Frame. It gives the frame, and Visible reads and
 * writes the widget's visibility.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// This is a scene-wrapper class.
	/// </summary>
	public class B16_Foyer_Bag_HOS : ParsedWidget
	{
		public Frame It
		{
			get { return (Frame)Widget; }
		}
			
		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B16_Foyer_Bag_HOS()
		{
			Widget = new Frame("Locations/Chapter_B/B16_Foyer_Bag_HOS/B16_Foyer_Bag_HOS.scene");
		}
	}
}
