/*
 * Loads the Common/HO_Highlight_Ani scene into a frame when constructed, and exposes the frame's
 * visibility and its Start animation.
 */
using Lime;

namespace MM6.Scenes
{
	public class HO_Highlight_Ani: ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public HO_Highlight_Ani()
		{
			Widget = new Lime.Frame("Common/HO_Highlight_Ani.scene");
		}
		public Lime.Frame RunAnimationStart()
		{
			Widget.RunAnimation("Start");
			return (Lime.Frame)Widget;
		}
	}
}
