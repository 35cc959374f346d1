/*
 * Loads the shield close-up scene into a Frame and exposes four named animations, each started on
 * the root widget and returned as the Frame for chaining.
 */
using Lime;

namespace MM6.Scenes
{
	public class C04f_CommonRoom_Shield_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C04f_CommonRoom_Shield_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C04f_CommonRoom_Shield_CU/C04f_CommonRoom_Shield_CU.scene");
		}
		/// <summary>
		/// Each method here differs only in the animation name passed to RunAnimation; that name
		/// must exist in the scene.
		/// </summary>
		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationFail()
		{
			Widget.RunAnimation("Fail");
			return (Frame)Widget;
		}

		public Frame RunAnimationOpen()
		{
			Widget.RunAnimation("Open");
			return (Frame)Widget;
		}

		public Frame RunAnimationPick()
		{
			Widget.RunAnimation("Pick");
			return (Frame)Widget;
		}
	}
}
