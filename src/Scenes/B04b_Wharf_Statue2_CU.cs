/*
 * Wraps the second statue close-up scene in a Lime.Frame, with one method per named animation.
 */
namespace MM6.Scenes
{
	public class B04b_Wharf_Statue2_CU : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B04b_Wharf_Statue2_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_B/B04b_Wharf_Statue2_CU/B04b_Wharf_Statue2_CU.scene");
		}

		/// <summary>
		/// Each method starts the named animation and returns the same frame; Ribbon and Glove
		/// match the names the statue location plays.
		/// </summary>
		public Lime.Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationRibbon()
		{
			Widget.RunAnimation("Ribbon");
			return (Lime.Frame)Widget;
		}

		public Lime.Frame RunAnimationGlove()
		{
			Widget.RunAnimation("Glove");
			return (Lime.Frame)Widget;
		}
	}
}
