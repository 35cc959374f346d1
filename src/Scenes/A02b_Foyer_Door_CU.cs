/*
 * Wraps the foyer door close-up scene, which the constructor loads as a Frame. It exposes only the
 * frame and its visibility.
 */
using Lime;

namespace MM6.Scenes
{
    public class A02b_Foyer_Door_CU : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A02b_Foyer_Door_CU()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A02b_Foyer_Door_CU/A02b_Foyer_Door_CU.scene");
        }
    }
}
