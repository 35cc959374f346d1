/*
 * Wraps the backyard scene in a Frame and exposes its visibility. Three helpers start the Idle,
 * Wheel or Waterfall animation and return the same frame, so calls can be chained.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// This is a scene-wrapper class.
	/// </summary>
	public class B05_Backyard : ParsedWidget
	{
		public Frame It
		{
			// Casts the frame created in the constructor.
			get { return (Frame)Widget; }
		}
			
		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B05_Backyard()
		{
			Widget = new Frame("Locations/Chapter_B/B05_Backyard/B05_Backyard.scene");
		}
		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}
		public Frame RunAnimationWheel()
		{
			Widget.RunAnimation("Wheel");
			return (Frame)Widget;
		}
		public Frame RunAnimationWaterfall()
		{
			Widget.RunAnimation("Waterfall");
			return (Frame)Widget;
		}
	}
}
