/*
 * Wraps the study mantel close-up scene, which the constructor loads as a Frame. RunAnimationIdle
 * starts its Idle animation and hands back the same frame.
 */
using Lime;

namespace MM6.Scenes
{
    public class A03b_Study_Mantel_CU : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A03b_Study_Mantel_CU()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A03b_Study_Mantel_CU/A03b_Study_Mantel_CU.scene");
        }

        public Lime.Frame RunAnimationIdle()
        {
            Widget.RunAnimation("Idle");
            return (Lime.Frame)Widget;
        }
    }
}
