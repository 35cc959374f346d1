using Lime;
using Kumquat;
using ProtoBuf;
using MM6.Scenes;

namespace MM6.Scenes
{
	/// <summary>
	/// Loads the puzzle's scene file into a Frame, exposes it through It and forwards Visible to
	/// that widget.
	/// </summary>
	public class B20_Cellar_Chest_PZ : MM6.ParsedWidget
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
		
		public B20_Cellar_Chest_PZ()
		{
			Widget = new Frame("Locations/Chapter_B/B20_Cellar_Chest_PZ/B20_Cellar_Chest_PZ.scene");
		}

	}
}
