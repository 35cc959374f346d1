/*
 * Loads a character zoom scene into a frame and offers one helper per named animation: Show, Idle,
 * Flower, GiveFlower, HandDown, Ring and Hide. Each helper starts the animation on the root and
 * returns the same frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class MaryDickensZoom: ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public MaryDickensZoom()
		{
			Widget = new Lime.Frame("Characters/MaryDickensZoom/MaryDickensZoom.scene");
		}
		/// <summary>
		/// The order in which these run is left to callers; nothing here tracks which animation is
		/// playing.
		/// </summary>
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationFlower()
		{
			Widget.RunAnimation("Flower");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationGiveFlower()
		{
			Widget.RunAnimation("GiveFlower");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationHandDown()
		{
			Widget.RunAnimation("HandDown");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationRing()
		{
			Widget.RunAnimation("Ring");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}
	}
}
