/*
 * Wraps the base close-up scene in a Frame. It gives the frame, and Visible reads and writes the
 * widget's visibility.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// This is a scene-wrapper class.
	/// </summary>
	public class B14c_Foyer_Base_CU : ParsedWidget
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

		public B14c_Foyer_Base_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B14c_Foyer_Base_CU/B14c_Foyer_Base_CU.scene");
		}
	}
}
