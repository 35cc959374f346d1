/*
 * Wraps the Particles/ParticlesLab scene, loading it at construction and exposing it typed as a
 * frame.
 */
namespace MM6.Scenes
{
	public class ParticlesLab : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public ParticlesLab()
		{
			Widget = new Lime.Frame("Particles/ParticlesLab.scene");
		}
	}
}
