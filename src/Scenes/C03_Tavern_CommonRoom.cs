/*
 * Wraps the C03_Tavern_CommonRoom scene as a Lime.Frame, and Visible reads and writes the frame's
 * flag directly.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class C03_Tavern_CommonRoom : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public C03_Tavern_CommonRoom()
		{
			Widget = new Lime.Frame("Locations/Chapter_C/C03_Tavern_CommonRoom/C03_Tavern_CommonRoom.scene");
		}
	}
}
