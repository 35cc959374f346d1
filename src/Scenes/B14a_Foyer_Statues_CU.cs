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
	public class B14a_Foyer_Statues_CU : MM6.ParsedWidget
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
		
		public B14a_Foyer_Statues_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B14a_Foyer_Statues_CU/B14a_Foyer_Statues_CU.scene");
		}

	}
}
