/*
 * Wraps the powder combine scene in a Frame with a visibility property and Idle and Start helpers.
 * Each helper starts its animation and returns the same frame, so calls can be chained.
 */
using Lime;

namespace MM6.Scenes
{
	public class Combine_Powder : ParsedWidget
	{
		public Lime.Frame It
		{
			get { return (Frame) Widget; }
		}

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return It;
		}


		public Frame RunAnimationStart()
		{
			Widget.RunAnimation("Start");
			return It;
		}

		public Combine_Powder()
		{
			Widget = new Frame("Locations/CombineTools/Combine_Powder/Combine_Powder.scene");
		}
	}
}
