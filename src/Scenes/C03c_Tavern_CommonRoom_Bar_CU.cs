/*
 * Loads the tavern bar close-up scene into a Frame when constructed and exposes only typed access
 * and visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class C03c_Tavern_CommonRoom_Bar_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C03c_Tavern_CommonRoom_Bar_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C03c_Tavern_CommonRoom_Bar_CU/C03c_Tavern_CommonRoom_Bar_CU.scene");
		}
	}
}
