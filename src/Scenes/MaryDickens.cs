/*
 * Loads a monologue scene from its fixed path into a frame, exposing only the frame and its
 * visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class MaryDickens: ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public MaryDickens()
		{
			Widget = new Lime.Frame("Locations/Monologues/MaryDickens/MaryDickens.scene");
		}
	}
}
