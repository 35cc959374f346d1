/*
 * Wraps the open-shelf close-up scene in a Frame. It gives the frame, and Visible reads and writes
 * the widget's visibility.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// This is a scene-wrapper class.
	/// </summary>
	public class B16_Shelf_CU_Open : ParsedWidget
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

		public B16_Shelf_CU_Open()
		{
			Widget = new Frame("Locations/Chapter_B/B16_Shelf_CU_Open/B16_Shelf_CU_Open.scene");
		}
	}
}
