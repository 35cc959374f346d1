/*
 * Loads the scene file at the given path into a Frame and exposes it through It, with Visible
 * forwarded to the widget; RunAnimationStart starts the Start animation and returns the frame.
 */
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Scenes;

namespace MM6.Scenes
{
	public class B01c_Yard_Vane_CU : MM6.ParsedWidget
	{
		/// <summary>
		/// new hides the base member, so It returns the widget already cast to Frame.
		/// </summary>
		public new Frame It
		{
			get { return (Frame)Widget; }
		}
		public new bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B01c_Yard_Vane_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B01c_Yard_Vane_CU/B01c_Yard_Vane_CU.scene");
		}

		public Frame RunAnimationStart()
		{
			Widget.RunAnimation("Start");
			return (Frame)Widget;
		}
	}
}
