/*
 * Loads the chest close-up scene into a Frame; It casts the root and Visible forwards to it.
 */
using Lime;

namespace MM6.Scenes
{
	public class C05a_Bedroom_Chest_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C05a_Bedroom_Chest_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C05a_Bedroom_Chest_CU/C05a_Bedroom_Chest_CU.scene");
		}
	}
}
