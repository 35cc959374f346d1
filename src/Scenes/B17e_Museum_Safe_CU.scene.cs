/*
 * Wraps the safe closeup scene, loaded as a Lime.Frame from its path. It exposes the frame and
 * forwards Visible to it.
 */
namespace MM6.Scenes
{
	public class B17e_Museum_Safe_CU : ParsedWidget
	{
		public global::Lime.Frame It
		{
			get {
				return (global::Lime.Frame)Widget;
			}
		}
		public bool Visible
		{
			get {
				return Widget.Visible;
			}
			set {
				Widget.Visible = value;
			}
		}
		public B17e_Museum_Safe_CU()
		{
			this.Widget = new global::Lime.Frame("Locations/Chapter_B/B17e_Museum_Safe_CU/B17e_Museum_Safe_CU.scene");
		}
	}
}
