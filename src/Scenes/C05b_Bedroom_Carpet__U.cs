/*
 * Loads the carpet close-up scene into a Frame and plays its Loop animation on demand, returning
 * the root as a Frame.
 */
using Lime;

namespace MM6.Scenes
{
	public class C05b_Bedroom_Carpet_СU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public C05b_Bedroom_Carpet_СU()
		{
			Widget = new Frame("Locations/Chapter_C/C05b_Bedroom_Carpet_CU/C05b_Bedroom_Carpet_СU.scene");
		}
		public Frame RunAnimationLoop()
		{
			Widget.RunAnimation("Loop");
			return (Frame)Widget;
		}
	}
}
