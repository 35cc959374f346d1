/*
 * Wraps the C02a_Tavern_kite_CU scene, at the same path as its location's GetPath, as a Lime.Frame
 * with a pass-through Visible.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class C02a_Tavern_kite_CU : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public C02a_Tavern_kite_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_C/C02a_Tavern_kite_CU/C02a_Tavern_kite_CU.scene");
		}
	}
}
