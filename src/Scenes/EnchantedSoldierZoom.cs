/*
 * Wraps the soldier zoom scene in a Lime frame and offers one method for each of its named
 * animations.
 */
namespace MM6.Scenes
{
	public class EnchantedSoldierZoom : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public EnchantedSoldierZoom()
		{
			Widget = new Lime.Frame("Characters/EnchantedSoldierZoom/EnchantedSoldierZoom.scene");
		}

		/// <summary>
		/// Each RunAnimation method starts the named animation on the widget and returns that same
		/// frame, so the caller can keep using it.
		/// </summary>
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationGivePaddle()
		{
			Widget.RunAnimation("GivePaddle");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationBack()
		{
			Widget.RunAnimation("Back");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}
	}
}
