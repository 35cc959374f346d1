/*
 * Loads Shell/CombineClose.scene as a Frame; the show and hide methods start the named animation
 * and return the frame so callers can keep using it.
 */
using Lime;

namespace MM6.Scenes
{
	public class CombineClose : ParsedWidget
	{
		public global::Lime.Frame It => (global::Lime.Frame)this.Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public CombineClose()
		{
			Widget = new Frame("Shell/CombineClose.scene");
		}

		public Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (global::Lime.Frame)Widget;
		}

		public Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (global::Lime.Frame)Widget;
		}
	}
}
