/*
 * Wraps two scene files as typed widgets: the foyer ladder close-up, loaded from the same path its
 * location returns from GetPath, and a shell frame for a close-up inside a close-up. Both expose
 * the loaded frame through It and pass Visible straight to the widget.
 */
using Lime;

namespace MM6.Scenes
{
    public class A02c_Foyer_Ladder_CU : ParsedWidget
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
        public A02c_Foyer_Ladder_CU()
        {
            Widget = new Frame("Locations/Chapter_A/A02c_Foyer_Ladder_CU/A02c_Foyer_Ladder_CU.scene");
        }
        #endregion // Ctor

        #region Animations
        /// <summary>
        /// Starts Idle and returns the frame, null if the root is not one.
        /// </summary>
        public Frame RunAnimationIdle()
        {
            Widget.RunAnimation("Idle");
            return Widget as Frame;
        }
        #endregion // Animations
    }

    public class CloseUpInClosUpFrame : ParsedWidget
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
        public CloseUpInClosUpFrame()
        {
            Widget = new Frame("Shell/CloseUpInClosUpFrame.scene");
        }
        #endregion // Ctor
    }
}
