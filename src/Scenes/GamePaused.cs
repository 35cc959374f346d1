/*
 * Wraps the pause overlay scene, loaded from its path at construction, and offers typed access
 * plus Show and Hide animation calls that return the frame for chaining.
 */
namespace MM6.Scenes
{
	public class GamePaused : ParsedWidget
	{

		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

		public GamePaused()
		{
			Widget = new Lime.Frame("Shell/GamePaused.scene");
		}

		public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
		public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame)Widget; }
	}
}
