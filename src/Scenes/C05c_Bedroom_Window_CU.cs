/*
 * Loads the window close-up scene into a Frame and exposes only typed access and visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class C05c_Bedroom_Window_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C05c_Bedroom_Window_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C05c_Bedroom_Window_CU/C05c_Bedroom_Window_CU.scene");
		}
	}
}
