/*
 * Loads the bottle-combining scene into a Frame and offers three named animations, Idle, Bottle
 * and Open. Each one starts on the root widget and returns it cast to Frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class Combine_Bottle : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public Combine_Bottle()
		{
			Widget = new Frame("Locations/CombineTools/Combine_Bottle/Combine_Bottle.scene");
		}
		/// <summary>
		/// These names must match the animations defined in Combine_Bottle.scene.
		/// </summary>
		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationBottle()
		{
			Widget.RunAnimation("Bottle");
			return (Frame)Widget;
		}

		public Frame RunAnimationOpen()
		{
			Widget.RunAnimation("Open");
			return (Frame)Widget;
		}
	}
}
