/*
 * Loads the cabinet close-up scene into a Frame, exposing only the cast root and its visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class C04e_CommonRoom_Cabinet_CU_PZ : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C04e_CommonRoom_Cabinet_CU_PZ()
		{
			Widget = new Frame("Locations/Chapter_C/C04e_CommonRoom_Cabinet_CU_PZ/C04e_CommonRoom_Cabinet_CU_PZ.scene");
		}
	}
}
