/*
 * Wraps the study exterior scene, which the constructor loads as a Frame. It has one method per
 * named animation: Idle, Zoom and Shut. Each method starts that animation on the shared widget and
 * returns the same frame, so the caller can keep working with it.
 */
using Lime;

namespace MM6.Scenes
{
    public class A01_Study_Ext : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A01_Study_Ext()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A01_Study_Ext/A01_Study_Ext.scene");
        }

        public Lime.Frame RunAnimationIdle()
        {
            Widget.RunAnimation("Idle");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationZoom()
        {
            Widget.RunAnimation("Zoom");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationShut()
        {
            Widget.RunAnimation("Shut");
            return (Lime.Frame)Widget;
        }
    }
}
