/*
 * Wraps the Spanish corner closeup scene, loaded as a Lime.Frame. It exposes the frame and
 * forwards Visible to it.
 */
namespace MM6.Scenes
{
	public class B17a_Museum_SpanishCorner_CU : ParsedWidget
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
		public B17a_Museum_SpanishCorner_CU()
		{
			this.Widget = new global::Lime.Frame("Locations/Chapter_B/B17a_Museum_SpanishCorner_CU/B17a_Museum_SpanishCorner_CU.scene");
		}
	}
}
