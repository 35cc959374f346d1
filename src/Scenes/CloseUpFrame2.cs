/*
 * Wraps the shell's CloseUpFrame2 scene in a Lime frame, exposing it as It and forwarding Visible.
 */
namespace MM6.Scenes
{
	public class CloseUpFrame2 : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public CloseUpFrame2()
		{
			Widget = new Lime.Frame("Shell/CloseUpFrame2.scene");
		}
	}
}
