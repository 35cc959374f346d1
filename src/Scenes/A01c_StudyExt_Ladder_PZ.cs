/*
 * Wraps the study exterior ladder scene, which the constructor loads as a Frame. It offers only
 * frame access and visibility, with no animation methods.
 */
using Lime;

namespace MM6.Scenes
{
    public class A01c_StudyExt_Ladder_PZ : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A01c_StudyExt_Ladder_PZ()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A01c_StudyExt_Ladder_PZ/A01c_StudyExt_Ladder_PZ.scene");
        }
    }
}
