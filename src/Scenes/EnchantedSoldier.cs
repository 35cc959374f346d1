/*
 * Loads the EnchantedSoldier monologue scene as a Lime Frame; It returns that widget typed as
 * Frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class EnchantedSoldier : ParsedWidget
	{
		public global::Lime.Frame It => (global::Lime.Frame)this.Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public EnchantedSoldier()
		{
			Widget = new Frame("Locations/Monologues/EnchantedSoldier/EnchantedSoldier.scene");
		}
	}
}
