/*
 * Holds two widget wrappers, one for the boat scene and one for a character scene. Each loads its
 * scene into a Lime.Frame and offers RunAnimation shortcuts that start a named animation and
 * return the frame so calls can be chained.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class C00_Boat : ParsedWidget
	{
		/// <summary>
		/// The cast throws InvalidCastException if Widget is ever set to something that is not a
		/// Lime.Frame.
		/// </summary>
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public C00_Boat()
		{
			Widget = new Lime.Frame("Locations/Chapter_C/C00_Boat/C00_Boat.scene");
		}
		/// <summary>
		/// Each shortcut passes a fixed animation name, so that name must exist in the scene.
		/// </summary>
		public Lime.Frame RunAnimationIdle() { Widget.RunAnimation("Idle"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationSpyglass() { Widget.RunAnimation("Spyglass"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationSkip() { Widget.RunAnimation("Skip"); return (Lime.Frame) Widget; }

	}
	/// <summary>
	/// Same wrapper pattern, loaded from the Characters folder instead of Locations.
	/// </summary>
	public class WashingtonIrving : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public WashingtonIrving()
		{
			Widget = new Lime.Frame("Characters/WashingtonIrving/WashingtonIrving.scene");
		}
		public Lime.Frame RunAnimationStart() { Widget.RunAnimation("Start"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationLoop() { Widget.RunAnimation("Loop"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationZoom() { Widget.RunAnimation("Zoom"); return (Lime.Frame) Widget; }

	}
}
