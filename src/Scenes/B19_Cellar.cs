/*
 * Loads the cellar scene into a Frame and exposes it through It and Visible, both forwarding to
 * the stored widget.
 */
using Lime;

namespace MM6.Scenes
{
	public class B19_Cellar : ParsedWidget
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

		public B19_Cellar()
		{
			Widget = new Frame("Locations/Chapter_B/B19_Cellar/B19_Cellar.scene");
		}
	}
}
