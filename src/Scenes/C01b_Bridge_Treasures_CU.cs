/*
 * Loads the bridge close-up scene into a Frame when constructed and offers three named animations.
 * Each one starts on the root widget and returns it cast to Frame, so calls can be chained.
 */
using Lime;

namespace MM6.Scenes
{
	public class C01b_Bridge_Treasures_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C01b_Bridge_Treasures_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C01b_Bridge_Treasures_CU/C01b_Bridge_Treasures_CU.scene");
		}
		/// <summary>
		/// The animation name must match one defined in the scene file exactly.
		/// </summary>
		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationDig()
		{
			Widget.RunAnimation("Dig");
			return (Frame)Widget;
		}

		public Frame RunAnimationTake()
		{
			Widget.RunAnimation("Take");
			return (Frame)Widget;
		}
	}
}
