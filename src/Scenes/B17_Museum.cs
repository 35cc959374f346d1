/*
 * Wraps the museum scene as a Lime.Frame loaded from its path. It exposes the frame and its
 * visibility.
 */
namespace MM6.Scenes
{
	public class B17_Museum : ParsedWidget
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
		public B17_Museum()
		{
			this.Widget = new global::Lime.Frame("Locations/Chapter_B/B17_Museum/B17_Museum.scene");
		}
		/// <summary>
		/// Each RunAnimation method starts the named animation on the root node and returns the
		/// same frame, so calls can be chained.
		/// </summary>
		public global::Lime.Frame RunAnimationDef()
		{
			(Widget as Lime.Node).RunAnimation("Def");
			return (global::Lime.Frame)Widget;
		}
		public global::Lime.Frame RunAnimationShowBook()
		{
			(Widget as Lime.Node).RunAnimation("ShowBook");
			return (global::Lime.Frame)Widget;
		}
	}
}
