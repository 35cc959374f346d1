/*
 * Wraps the chest close-up scene file in a Lime frame, with It and Visible passing through to that
 * widget.
 */
using Lime;
namespace MM6.Scenes
{
	public class B19b_Cellar_Chest_CU : ParsedWidget
	{
		public new Lime.Frame It => (Lime.Frame)Widget;
				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B19b_Cellar_Chest_CU()
		{
			Widget = new Lime.Frame("Locations/Chapter_B/B19b_Cellar_Chest_CU/B19b_Cellar_Chest_CU.scene");
		}
	}
}
