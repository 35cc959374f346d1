/*
 * Wraps the scarecrow closeup scene, loaded as a Lime.Frame from its path. It exposes that frame,
 * Visible forwards to it, and RunAnimationIdle starts "Idle" and returns the frame.
 */
namespace MM6.Scenes
{
	public class B04f_Wharf_Scarecrow_CU : ParsedWidget
	{
		public global::Lime.Frame It
		{
			get {
				return (global::Lime.Frame)Widget;
			}
		}
		public bool Visible
		{
			get {
				return Widget.Visible;
			}
			set {
				Widget.Visible = value;
			}
		}
		public B04f_Wharf_Scarecrow_CU()
		{
			this.Widget = new global::Lime.Frame("Locations/Chapter_B/B04f_Wharf_Scarecrow_CU/B04f_Wharf_Scarecrow_CU.scene");
		}
		public global::Lime.Frame RunAnimationIdle()
		{
			(Widget as Lime.Node).RunAnimation("Idle");
			return (global::Lime.Frame)Widget;
		}
	}
}
