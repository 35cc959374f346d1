/*
 * Wraps the shared closeup frame scene in a Frame, exposing it as It and forwarding Visible to the
 * widget.
 */
using Lime;

// ReSharper disable once CheckNamespace
namespace MM6.Scenes
{
	public class CloseUpFrame3 : ParsedWidget
    {
		/// <summary>
		/// Hides the base It with a Frame-typed version; the cast assumes Widget holds a Frame.
		/// </summary>
		new public Frame It { get { return (Frame)this.Widget; } }
		public bool Visible { get { return this.Widget.Visible; } set { this.Widget.Visible = value; } }

		public CloseUpFrame3()
        {
            Widget = new Frame("Shell/CloseUpFrame3.scene");
        }
	}
}
