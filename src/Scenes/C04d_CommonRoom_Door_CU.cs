/*
 * Loads the door close-up scene into a Frame and offers typed access plus a visibility toggle,
 * with no animations.
 */
using Lime;

namespace MM6.Scenes
{
	public class C04d_CommonRoom_Door_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C04d_CommonRoom_Door_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C04d_CommonRoom_Door_CU/C04d_CommonRoom_Door_CU.scene");
		}
	}
}
