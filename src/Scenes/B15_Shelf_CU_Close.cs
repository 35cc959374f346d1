/*
 * Wraps the closed-shelf close-up scene in a Frame. It gives the frame, and Visible reads and
 * writes the widget's visibility.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// This is a scene-wrapper class.
	/// </summary>
	public class B15_Shelf_CU_Close : ParsedWidget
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

		public B15_Shelf_CU_Close()
		{
			Widget = new Frame("Locations/Chapter_B/B15_Shelf_CU_Close/B15_Shelf_CU_Close.scene");
		}
	}
}
