/*
 * Wraps the river swing closeup scene file in a Frame, exposing it as It and passing Visible
 * through to that widget.
 */
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;
using Node = Lime.Node;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class B03a_River_Swing_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }

		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public B03a_River_Swing_CU ()
		{
			Widget = new Frame ("Locations/Chapter_B/B03a_River_Swing_CU/B03a_River_Swing_CU.scene");
		}
	}
}
