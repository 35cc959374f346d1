/*
 * Wraps the C02_Tavern scene as a Lime.Frame. Its one shortcut starts the Start animation and
 * returns the frame for chaining.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class C02_Tavern : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public C02_Tavern()
		{
			Widget = new Lime.Frame("Locations/Chapter_C/C02_Tavern/C02_Tavern.scene");
		}
		public Lime.Frame RunAnimationStart() { Widget.RunAnimation("Start"); return (Lime.Frame) Widget; }

	}
}
