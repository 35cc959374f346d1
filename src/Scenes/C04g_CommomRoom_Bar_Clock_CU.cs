/*
 * Loads the clock close-up scene into a Frame and exposes only the cast root and its visibility,
 * with no animations.
 */
using Lime;

namespace MM6.Scenes
{
	public class C04g_CommomRoom_Bar_Clock_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C04g_CommomRoom_Bar_Clock_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C04g_CommomRoom_Bar_Clock_CU/C04g_CommomRoom_Bar_Clock_CU.scene");
		}
	}
}
