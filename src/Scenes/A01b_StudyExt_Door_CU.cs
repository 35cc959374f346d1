/*
 * Wraps the study exterior door close-up scene, which the constructor loads as a Frame.
 * RunAnimationLoop starts its Loop animation and returns that frame.
 */
using Lime;

namespace MM6.Scenes
{
    public class A01b_StudyExt_Door_CU : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A01b_StudyExt_Door_CU()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A01b_StudyExt_Door_CU/A01b_StudyExt_Door_CU.scene");
        }

        public Lime.Frame RunAnimationLoop()
        {
            Widget.RunAnimation("Loop");
            return (Lime.Frame)Widget;
        }
    }
}
