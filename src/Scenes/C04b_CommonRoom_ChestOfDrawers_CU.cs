/*
 * Loads the chest-of-drawers close-up scene into a Frame. It plays Idle on the root widget and
 * returns that widget cast to Frame; It and Visible read and write the same widget.
 */
using Lime;

namespace MM6.Scenes
{
	public class C04b_CommonRoom_ChestOfDrawers_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C04b_CommonRoom_ChestOfDrawers_CU()
		{
			Widget = new Frame("Locations/Chapter_C/C04b_CommonRoom_ChestOfDrawers_CU/C04b_CommonRoom_ChestOfDrawers_CU.scene");
		}
		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}
	}
}
