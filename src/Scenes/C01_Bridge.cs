/*
 * Loads the C01_Bridge scene into a Lime.Frame and exposes its visibility.
 */
namespace MM6.Scenes
{
	public class C01_Bridge : ParsedWidget
	{
		/// <summary>
		/// The cast throws if Widget holds anything other than a Lime.Frame.
		/// </summary>
		public Lime.Frame It => (Lime.Frame)Widget;

		public bool Visible
		{
			get => Widget.Visible;
			set => Widget.Visible = value;
		}

		public C01_Bridge()
		{
			Widget = new Lime.Frame($"Locations/Chapter_C/C01_Bridge/C01_Bridge.scene");
		}
	}
}
