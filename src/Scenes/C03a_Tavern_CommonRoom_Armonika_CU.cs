/*
 * Wraps the C03a_Tavern_CommonRoom_Armonika_CU scene, at the path its location's GetPath returns,
 * as a Lime.Frame with no animation shortcuts.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class C03a_Tavern_CommonRoom_Armonika_CU : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public C03a_Tavern_CommonRoom_Armonika_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_C/C03a_Tavern_CommonRoom_Armonika_CU/C03a_Tavern_CommonRoom_Armonika_CU.scene");
		}
	}
}
