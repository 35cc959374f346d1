/*
 * Wraps the cage close-up scene in a Frame and exposes its visibility and three named animations.
 * Each RunAnimation method starts one animation and returns that frame, so calls can be chained.
 */
using Lime;

namespace MM6.Scenes
{
	public class B04e_Wharf_Cage_CU : ParsedWidget
	{
		public Lime.Frame It
		{
			// The cast holds because the constructor stores a Frame.
			get { return (Frame) Widget; }
		}

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return It;
		}


		public Frame RunAnimationStart()
		{
			Widget.RunAnimation("Start");
			return It;
		}


		public Frame RunAnimationStartBeaver()
		{
			Widget.RunAnimation("StartBeaver");
			return It;
		}

		public B04e_Wharf_Cage_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B04e_Wharf_Cage_CU/B04e_Wharf_Cage_CU.scene");
		}
	}
}
