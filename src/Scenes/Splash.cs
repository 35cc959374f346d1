/*
 * Wraps the Shell/Splash scene as a typed frame, loaded when the class is constructed.
 */
namespace MM6.Scenes
{
	public class Splash : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public Splash()
		{
			Widget = new Lime.Frame("Shell/Splash.scene");
		}
		/// <summary>
		/// Starts the "Show" animation and returns the frame so calls can be chained;
		/// RunAnimationHide does the same for "Hide".
		/// </summary>
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}
	}
}
