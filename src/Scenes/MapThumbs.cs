/*
 * Wraps the map thumbnails scene in a Frame with Show and Hide animations and a visibility flag.
 */
using Lime;

// ReSharper disable once CheckNamespace
namespace MM6.Scenes
{
	public class MapThumbs : ParsedWidget
    {
		new public Frame It { get { return (Frame)this.Widget; } }
		public bool Visible { get { return this.Widget.Visible; } set { this.Widget.Visible = value; } }

		public MapThumbs()
        {
            Widget = new Frame("Shell/Data/Map/MapThumbs.scene");
        }
		/// <summary>
		/// Starts Hide and returns the same Frame; visibility is left as it is.
		/// </summary>
		public Frame RunAnimationHide()
        {
            Widget.RunAnimation("Hide");
            return (Frame)this.Widget;
        }	

		/// <summary>
		/// Starts the Show animation and returns the same Frame.
		/// </summary>
		public Frame RunAnimationShow()
        {
            Widget.RunAnimation("Show");
            return (Frame)this.Widget;
        }	}
}
