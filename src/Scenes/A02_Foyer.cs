/*
 * Wraps the foyer scene, which the constructor loads as a Frame. It gives one method per named
 * animation: Idle, Drood, Skip and Mary. Each method starts that animation on the one shared
 * widget and returns the same frame. Visible reads and writes the widget's visibility directly.
 */
using Lime;

namespace MM6.Scenes
{
    public class A02_Foyer : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A02_Foyer()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A02_Foyer/A02_Foyer.scene");
        }

        public Lime.Frame RunAnimationIdle()
        {
            Widget.RunAnimation("Idle");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationDrood()
        {
            Widget.RunAnimation("Drood");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationSkip()
        {
            Widget.RunAnimation("Skip");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationMary()
        {
            Widget.RunAnimation("Mary");
            return (Lime.Frame)Widget;
        }
    }
}
