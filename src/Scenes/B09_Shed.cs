/*
 * Wraps the shed scene file in a Frame on construction, with It and Visible giving access to it.
 */
using Lime;
using MM6.Gameplay;

namespace MM6.Scenes
{
	public class B09_Shed : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { 
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B09_Shed()
		{
			Widget = new Frame("Locations/Chapter_B/B09_Shed/B09_Shed.scene");
		}

	}
}
