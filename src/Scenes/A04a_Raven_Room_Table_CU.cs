/*
 * Wraps the raven room table close-up scene, which the constructor loads as a Frame. It exposes
 * only the frame and its visibility.
 */
using Lime;

namespace MM6.Scenes
{
    public class A04a_Raven_Room_Table_CU : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A04a_Raven_Room_Table_CU()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A04a_Raven_Room_Table_CU/A04a_Raven_Room_Table_CU.scene");
        }
    }
}
