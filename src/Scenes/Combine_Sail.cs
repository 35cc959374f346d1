/*
 * Loads the scene file that the location's GetPath also names into a Lime frame, and exposes that
 * frame as a typed value with a visibility switch.
 */
using Lime;

namespace MM6.Scenes
{
	public class Combine_Sail : ParsedWidget
	{
		public Lime.Frame It {
			get { return ((Lime.Frame)Widget); }
		}
		
		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public Combine_Sail ()
		{
			Widget = new Lime.Frame("Locations/CombineTools/Combine_Sail/Combine_Sail.scene");
		}
		
	}
}
