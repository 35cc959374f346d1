/*
 * Loads the scene file at the given path into a Frame, exposes it through It and forwards Visible
 * to that widget.
 */
using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Scenes;

namespace MM6.Scenes
{
	public class B05a_Backyard_PowerSaw_CU : MM6.ParsedWidget
	{
		public new Frame It
		{
			get { return (Frame)Widget; }
		}
		public new bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public B05a_Backyard_PowerSaw_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B05a_Backyard_PowerSaw_CU/B05a_Backyard_PowerSaw_CU.scene");
		}

	}
}
