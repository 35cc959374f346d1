/*
 * Wraps the Overlays/Overlay1 scene, loading it at construction and exposing it typed as a frame.
 */
namespace MM6.Scenes
{
	public class Overlay1 : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public Overlay1()
		{
			Widget = new Lime.Frame("Overlays/Overlay1.scene");
		}
	}
}
