/*
 * Loads the common hint highlight scene and wraps its @WhiteCircles child as a typed part. The
 * part offers only Show and Hide, each starting the animation of that name on the child and
 * returning it as a Frame. Callers can toggle the circles without touching the root.
 */
using Lime;

namespace MM6.Scenes
{
    public class HintHighlight : ParsedWidget
    {
        public readonly WhiteCircles _WhiteCircles;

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
        public HintHighlight()
        {
            Widget = new Frame("Common/HintHighlight.scene");

            // Looked up once from the loaded root; the readonly field keeps this part.
            _WhiteCircles = new WhiteCircles(Widget["@WhiteCircles"]);
        }
        #endregion // Ctor

        #region Parts
        public class WhiteCircles : ParsedWidget
        {
            /// <summary>
            /// Null if the child is not a Frame.
            /// </summary>
            public Frame It
            {
                get { return Widget as Frame; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public WhiteCircles(Lime.Widget widget)
            {
                Widget = widget;
            }

            #region Animations
            public Frame RunAnimationShow()
            {
                Widget.RunAnimation("Show");
                return Widget as Frame;
            }

            public Frame RunAnimationHide()
            {
                Widget.RunAnimation("Hide");
                return Widget as Frame;
            }
            #endregion // Animations
        }
        #endregion // Parts

        // Tree ids declaration
        public static class Ids
        {
            /// <summary>
            /// Key used by the constructor lookup.
            /// </summary>
            public const string WhiteCircles = "@WhiteCircles";
        }
    }
}
