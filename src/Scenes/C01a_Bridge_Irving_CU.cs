/*
 * Wraps the C01a_Bridge_Irving_CU scene, whose path matches that location's GetPath, together with
 * a WashingtonIrvingZoom character scene. Each runs its named animations on its own Lime.Frame.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class C01a_Bridge_Irving_CU : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public C01a_Bridge_Irving_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_C/C01a_Bridge_Irving_CU/C01a_Bridge_Irving_CU.scene");
		}
		/// <summary>
		/// Starts the Idle animation and returns the same frame for chaining.
		/// </summary>
		public Lime.Frame RunAnimationIdle() { Widget.RunAnimation("Idle"); return (Lime.Frame) Widget; }

	}
	/// <summary>
	/// This wrapper has Show and Hide animations, while WashingtonIrving offers Start, Loop and
	/// Zoom.
	/// </summary>
	public class WashingtonIrvingZoom : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public WashingtonIrvingZoom()
		{
			Widget = new Lime.Frame("Characters/WashingtonIrvingZoom/WashingtonIrvingZoom.scene");
		}
		public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame) Widget; }

	}
}
