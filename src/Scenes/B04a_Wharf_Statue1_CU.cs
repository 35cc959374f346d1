/*
 * Wraps the first statue close-up scene in a Lime.Frame, with one method per named animation.
 */
namespace MM6.Scenes
{
	public class B04a_Wharf_Statue1_CU : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B04a_Wharf_Statue1_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_B/B04a_Wharf_Statue1_CU/B04a_Wharf_Statue1_CU.scene");
		}

		/// <summary>
		/// Each method starts the named animation on the widget and returns the same frame; Plate,
		/// Untie and Rope match the names the statue location plays.
		/// </summary>
		public Lime.Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationPlate()
		{
			Widget.RunAnimation("Plate");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationUntie()
		{
			Widget.RunAnimation("Untie");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationRope()
		{
			Widget.RunAnimation("Rope");
			return (Lime.Frame)Widget;
		}
	}
}
