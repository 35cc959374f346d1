/*
 * Wraps the map bullet scene in a Frame and offers one method per marker animation: None, Def,
 * CurrentActivity and Locked.
 */
using Lime;

// ReSharper disable once CheckNamespace
namespace MM6.Scenes
{
	public class MapBullet : ParsedWidget
    {
		new public Frame It { get { return (Frame)this.Widget; } }
		/// <summary>
		/// Reads and writes the widget's own Visible flag, with no copy kept here.
		/// </summary>
		public bool Visible { get { return this.Widget.Visible; } set { this.Widget.Visible = value; } }

		public MapBullet()
        {
            Widget = new Frame("Shell/Data/Map/MapBullet.scene");
        }
		/// <summary>
		/// Each RunAnimation method starts its named animation on the widget and returns the same
		/// Frame. None of them checks which animation is playing, so any can be called at any time.
		/// </summary>
		public Frame RunAnimationNone()
        {
            Widget.RunAnimation("None");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationDef()
        {
            Widget.RunAnimation("Def");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationCurrentActivity()
        {
            Widget.RunAnimation("CurrentActivity");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationLocked()
        {
            Widget.RunAnimation("Locked");
            return (Frame)this.Widget;
        }	}
}
