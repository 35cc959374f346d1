/*
 * Wraps the B09b pottery-kiln scene with one RunAnimation method per name: Idle, TongsAni and
 * Skip. Each calls RunAnimation on the widget and returns it cast to Frame. The location plays
 * TongsAni and uses Skip as a marker name.
 */
using Lime;

namespace MM6.Scenes
{
	public class B09b_Shed_PotteryKiln_CU : ParsedWidget
	{
		public Frame It => (Frame)Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B09b_Shed_PotteryKiln_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B09b_Shed_PotteryKiln_CU/B09b_Shed_PotteryKiln_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame) Widget;
		}
		public Frame RunAnimationTongsAni()
		{
			Widget.RunAnimation("TongsAni");
			return (Frame) Widget;
		}
		public Frame RunAnimationSkip()
		{
			Widget.RunAnimation("Skip");
			return (Frame) Widget;
		}
	}
}
