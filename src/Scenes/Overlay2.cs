/*
 * Loads Overlays/Overlay2.scene into a Frame and exposes that frame and its visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class Overlay2 : ParsedWidget
	{
		public Lime.Frame It
		{
			get { return (Frame) Widget; }
		}

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public Overlay2()
		{
			Widget = new Frame("Overlays/Overlay2.scene");
		}
	}
}
