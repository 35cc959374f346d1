/*
 * Wraps the Santa close-up scene in a Frame. It gives the frame, and Visible reads and writes the
 * widget's visibility.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// This is a scene-wrapper class.
	/// </summary>
	public class B14b_Foyer_Santa_CU : ParsedWidget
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

		public B14b_Foyer_Santa_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B14b_Foyer_Santa_CU/B14b_Foyer_Santa_CU.scene");
		}
	}
}
