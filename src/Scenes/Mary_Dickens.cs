/*
 * Wraps the Characters/Mary_Dickens scene in a typed frame, loaded when the class is constructed.
 */
namespace MM6.Scenes
{
	public class Mary_Dickens : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public Mary_Dickens()
		{
			Widget = new Lime.Frame("Characters/Mary_Dickens/Mary_Dickens.scene");
		}
		/// <summary>
		/// Each RunAnimation method starts the named animation and returns the frame, so calls can
		/// be chained.
		/// </summary>
		public Lime.Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Lime.Frame)Widget;
		}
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
		public Lime.Frame RunAnimationZoom()
		{
			Widget.RunAnimation("Zoom");
			return (Lime.Frame)Widget;
		}
	}
}
