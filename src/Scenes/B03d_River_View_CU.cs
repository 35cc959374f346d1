/*
 * Wraps the river-view closeup scene file in a Frame and exposes its visibility and Idle
 * animation.
 */
using Lime;

// ReSharper disable once CheckNamespace
namespace MM6.Scenes
{
	public class B03d_River_View_CU : ParsedWidget
    {
		new public Frame It { get { return (Frame)this.Widget; } }
		public bool Visible { get { return this.Widget.Visible; } set { this.Widget.Visible = value; } }

		public B03d_River_View_CU()
        {
            Widget = new Frame("Locations/Chapter_B/B03d_River_View_CU/B03d_River_View_CU.scene");
        }
		/// <summary>
		/// Starts Idle on the widget and returns that same Frame, so calls can be chained.
		/// </summary>
		public Frame RunAnimationIdle()
        {
            Widget.RunAnimation("Idle");
            return (Frame)this.Widget;
        }	}
}
