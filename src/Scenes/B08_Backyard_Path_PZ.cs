using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Scenes;

namespace MM6.Scenes
{
	/// <summary>
	/// Loads the scene file at the given path into a Frame, exposed through It with Visible
	/// forwarded. The four RunAnimation methods each start one named animation (Up, GoDown, Down or
	/// GoUp) and return the same frame.
	/// </summary>
	public class B08_Backyard_Path_PZ : MM6.ParsedWidget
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
		
		public B08_Backyard_Path_PZ()
		{
			Widget = new Frame("Locations/Chapter_B/B08_Backyard_Path_PZ/B08_Backyard_Path_PZ.scene");
		}

		public Frame RunAnimationUp()
		{
			Widget.RunAnimation("Up");
			return (Frame)Widget;
		}

		public Frame RunAnimationGoDown()
		{
			Widget.RunAnimation("GoDown");
			return (Frame)Widget;
		}

		public Frame RunAnimationDown()
		{
			Widget.RunAnimation("Down");
			return (Frame)Widget;
		}

		public Frame RunAnimationGoUp()
		{
			Widget.RunAnimation("GoUp");
			return (Frame)Widget;
		}
	}
}
