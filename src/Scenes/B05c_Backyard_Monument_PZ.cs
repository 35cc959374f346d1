using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Scenes;

namespace MM6.Scenes
{
	/// <summary>
	/// Loads the scene file at the given path into a Frame, exposes it through It and forwards
	/// Visible to that widget.
	/// </summary>
	public class B05c_Backyard_Monument_PZ : MM6.ParsedWidget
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
		
		public B05c_Backyard_Monument_PZ()
		{
			Widget = new Frame("Locations/Chapter_B/B05c_Backyard_Monument_PZ/B05c_Backyard_Monument_PZ.scene");
		}

	}
}
