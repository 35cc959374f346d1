/*
 * Wraps the foyer scene in a Frame, with visibility passthrough. Two helpers start the Idle or
 * EnchantedSoldier animation and return that frame for chaining.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// This is a scene-wrapper class.
	/// </summary>
	public class B14_Foyer : ParsedWidget
	{
		public Frame It
		{
			get { return (Frame)Widget; }
		}
			
		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B14_Foyer()
		{
			Widget = new Frame("Locations/Chapter_B/B14_Foyer/B14_Foyer.scene");
		}
		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}
		public Frame RunAnimationEnchantedSoldier()
		{
			Widget.RunAnimation("EnchantedSoldier");
			return (Frame)Widget;
		}
	}
}
