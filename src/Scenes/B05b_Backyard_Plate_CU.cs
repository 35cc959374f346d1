/*
 * Loads the scene file at the given path into a Frame, exposed through It with Visible forwarded.
 * Each RunAnimation method starts one named animation and returns the same frame, so calls can be
 * chained.
 */
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Scenes;

namespace MM6.Scenes
{
	public class B05b_Backyard_Plate_CU : MM6.ParsedWidget
	{
		public new Frame It
		{
			get { return (Frame)Widget; }
		}
		public new bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B05b_Backyard_Plate_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B05b_Backyard_Plate_CU/B05b_Backyard_Plate_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationStart()
		{
			Widget.RunAnimation("Start");
			return (Frame)Widget;
		}

		public Frame RunAnimationOver()
		{
			Widget.RunAnimation("Over");
			return (Frame)Widget;
		}
	}
}
