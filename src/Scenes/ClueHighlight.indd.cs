/*
 * Loads the common clue highlight scene and wraps its @PinkStar child as a typed part. The part's
 * only action starts its Start animation. The part keeps the child widget found in the loaded
 * frame rather than loading a scene of its own.
 */
using Lime;

namespace MM6.Scenes
{
    public class ClueHighlight : ParsedWidget
    {
        public readonly PinkStar _PinkStar;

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
        public ClueHighlight()
        {
            Widget = new Frame("Common/ClueHighlight.scene");

            // The lookup runs once here, and the readonly field keeps the part it produced.
            _PinkStar = new PinkStar(Widget["@PinkStar"]);
        }
        #endregion // Ctor

        #region Parts
        public class PinkStar : ParsedWidget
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

            public PinkStar(Lime.Widget widget)
            {
                Widget = widget;
            }

            #region Animations
            /// <summary>
            /// Returns the star frame so callers can keep using it after starting the animation.
            /// </summary>
            public Frame RunAnimationStart()
            {
                Widget.RunAnimation("Start");
                return Widget as Frame;
            }
            #endregion // Animations
        }
        #endregion // Parts

        // Tree ids declaration
        public static class Ids
        {
            public const string PinkStar = "@PinkStar";
        }
    }
}
