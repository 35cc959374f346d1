/*
 * Two ParsedWidget wrappers, each loading a Frame from its scene file in the constructor and
 * exposing it through It and a Visible pass-through. Every RunAnimation method runs its named
 * animation and returns the same frame cast back, so calls can be chained. The wharf wrapper loads
 * the same scene path as the wharf location.
 */
using Lime;
using MM6.Gameplay;

namespace MM6.Scenes
{
	public class B04_Wharf : ParsedWidget
	{
		/// <summary>
		/// The cast throws if Widget is replaced by something that is not a Frame.
		/// </summary>
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { 
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B04_Wharf()
		{
			Widget = new Frame("Locations/Chapter_B/B04_Wharf/B04_Wharf.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationBarrel()
		{
			Widget.RunAnimation("Barrel");
			return (Frame)Widget;
		}

		public Frame RunAnimationSkip()
		{
			Widget.RunAnimation("Skip");
			return (Frame)Widget;
		}

		public Frame RunAnimationNewIdle()
		{
			Widget.RunAnimation("NewIdle");
			return (Frame)Widget;
		}

		public Frame RunAnimationScary()
		{
			Widget.RunAnimation("Scary");
			return (Frame)Widget;
		}

		public Frame RunAnimationFade()
		{
			Widget.RunAnimation("Fade");
			return (Frame)Widget;
		}

	}

	public class MatildaHoffman : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { 
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public MatildaHoffman()
		{
			Widget = new Frame("Characters/MatildaHoffman/MatildaHoffman.scene");
		}

		public Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Frame)Widget;
		}

		public Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Frame)Widget;
		}

	}
}
