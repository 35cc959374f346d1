/*
 * ParsedWidget holds one Lime widget that each subclass assigns in its constructor. The window
 * close-up wrapper loads its scene file as a Frame and can start that scene's Idle animation.
 */
using Lime;

namespace MM6
{
    public class ParsedWidget
    {
        public Lime.Widget Widget { get; protected set; }
    }
}

namespace MM6.Scenes
{
    public class A01a_StudyExt_Window_CU : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A01a_StudyExt_Window_CU()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A01a_StudyExt_Window_CU/A01a_StudyExt_Window_CU.scene");
        }

        public Lime.Frame RunAnimationIdle()
        {
            Widget.RunAnimation("Idle");
            return (Lime.Frame)Widget;
        }
    }
}
