/*
 * Loads the study table close-up scene into a Frame and exposes it through It, with Visible passed
 * straight through; it has no parts or animations.
 */
using Lime;

namespace MM6.Scenes
{
    public class A03a_Study_Table_CU : ParsedWidget
    {
        public Frame It
        {
            get { return Widget as Frame; }
        }

        public bool Visible
        {
            get { return Widget.Visible; }
            set { Widget.Visible = value; }
        }

        #region Ctor
        public A03a_Study_Table_CU()
        {
            Widget = new Frame("Locations/Chapter_A/A03a_Study_Table_CU/A03a_Study_Table_CU.scene");
        }
        #endregion // Ctor
    }
}
