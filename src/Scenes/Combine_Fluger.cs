/*
 * Loads the vane combine scene into a Frame, exposed through It, with Visible forwarding to the
 * stored widget.
 */
using Lime;

namespace MM6.Scenes
{
	public class Combine_Fluger : ParsedWidget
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

		public Combine_Fluger()
		{
			Widget = new Frame("Locations/CombineTools/Combine_Fluger/Combine_Fluger.scene");
		}
	}
}
