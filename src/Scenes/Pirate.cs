/*
 * Defines two character wrappers, Pirate and PirateZoom, each loaded from its own scene under
 * Characters. Their RunAnimation shortcuts start a named animation and return the frame, so a
 * caller can chain or wait on it.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class Pirate : ParsedWidget
	{
		/// <summary>
		/// It casts on every read, so a non-Frame Widget fails only when It or a shortcut is used.
		/// </summary>
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public Pirate()
		{
			Widget = new Lime.Frame("Characters/Pirate/Pirate.scene");
		}
		public Lime.Frame RunAnimationStart() { Widget.RunAnimation("Start"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationScary() { Widget.RunAnimation("Scary"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationShot() { Widget.RunAnimation("Shot"); return (Lime.Frame) Widget; }
		/// <summary>
		/// Pirate's Zoom animation is separate from the PirateZoom scene below, which is its own
		/// frame.
		/// </summary>
		public Lime.Frame RunAnimationZoom() { Widget.RunAnimation("Zoom"); return (Lime.Frame) Widget; }

	}
	/// <summary>
	/// Offers Show, Idle and Hide, so a caller can bring it in, hold it and take it out.
	/// </summary>
	public class PirateZoom : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public PirateZoom()
		{
			Widget = new Lime.Frame("Characters/PirateZoom/PirateZoom.scene");
		}
		public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationIdle() { Widget.RunAnimation("Idle"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame) Widget; }

	}
}
