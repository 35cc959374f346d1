/*
 * Builds the music editor's scene from Shell/EditMusic.scene and wraps eight children as typed
 * parts. Five are found by @-prefixed keys: title, OK, Cancel, slots and slider. The other three
 * use >-prefixed keys and are composite parts that look up their own child inside themselves: a
 * check frame in each of the two toggle buttons, and a text in the slot origin. Every part only
 * stores the widget it was given and casts it on each read of It, so a child of another type reads
 * as null. Show and Hide start the root frame's animations.
 */
using Lime;
using Sugar;
using Sugar.Logic;

namespace MM6.Scenes
{
    public class EditMusic : ParsedWidget
    {
        /// <summary>
        /// Filled once by the constructor; the readonly fields cannot be repointed later.
        /// </summary>
        public readonly Title _Title;
        public readonly BtnOk _BtnOk;
        public readonly BtnCancel _BtnCancel;
        public readonly Slots _Slots;
        public readonly Slider _Slider;
        public readonly BtnLooped _BtnLooped;
        public readonly BtnStopOnExit _BtnStopOnExit;
        /// <summary>
        /// Composite part; its text is reached through _SlotOrigin._Text.
        /// </summary>
        public readonly SlotOrigin _SlotOrigin;

        /// <summary>
        /// Casts with as on every read, so it is null if the root is not a Frame.
        /// </summary>
        public Frame It
        {
            get { return Widget as Frame; }
        }

        /// <summary>
        /// Reads and writes the root widget's own Visible flag.
        /// </summary>
        public bool Visible
        {
            get { return Widget.Visible; }
            set { Widget.Visible = value; }
        }

        #region Ctor
        public EditMusic()
        {
            // The root must be loaded before any lookup, since every part is found through it.
            Widget = new Frame("Shell/EditMusic.scene");

            _Title = new Title(Widget["@Title"]);
            _BtnOk = new BtnOk(Widget["@BtnOk"]);
            _BtnCancel = new BtnCancel(Widget["@BtnCancel"]);
            _Slots = new Slots(Widget["@Slots"]);
            _Slider = new Slider(Widget["@Slider"]);
            // These three keys start with > rather than @ and are used exactly as listed in Ids.
            _BtnLooped = new BtnLooped(Widget[">BtnLooped"]);
            _BtnStopOnExit = new BtnStopOnExit(Widget[">BtnStopOnExit"]);
            _SlotOrigin = new SlotOrigin(Widget[">SlotOrigin"]);
        }
        #endregion // Ctor

        #region Animations
        /// <summary>
        /// Starts the Show animation and returns the frame for further use.
        /// </summary>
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

        #region Parts
        /// <summary>
        /// Toggle button for looping; wraps the button and its own check child.
        /// </summary>
        public class BtnLooped : ParsedWidget
        {
            /// <summary>
            /// Set once in the constructor from the button's own subtree.
            /// </summary>
            public readonly Check _Check;

            public Button It
            {
                get { return Widget as Button; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public BtnLooped(Lime.Widget widget)
            {
                Widget = widget;

                // Looked up on this button's widget, not on the root, so the key is relative to
                // the button.
                _Check = new Check(Widget["@Check"]);
            }

            #region Animations
            /// <summary>
            /// Each animation method passes its name to RunAnimation and returns the widget as a
            /// Button, null if it is not one.
            /// </summary>
            public Button RunAnimationNormal()
            {
                Widget.RunAnimation("Normal");
                return Widget as Button;
            }

            public Button RunAnimationFocus()
            {
                Widget.RunAnimation("Focus");
                return Widget as Button;
            }

            public Button RunAnimationPresss()
            {
                Widget.RunAnimation("Presss");
                return Widget as Button;
            }
            #endregion // Animations

            #region Parts
            /// <summary>
            /// Check frame inside the looped button; a separate type from the one in BtnStopOnExit,
            /// though the shape is the same.
            /// </summary>
            public class Check : ParsedWidget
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

                /// <summary>
                /// Stores the given widget as is and does no lookup of its own.
                /// </summary>
                public Check(Lime.Widget widget)
                {
                    Widget = widget;
                }
            }
            #endregion // Parts

            // Tree ids declaration
            public static class Ids
            {
                /// <summary>
                /// Key of the check child, relative to BtnLooped.
                /// </summary>
                public const string Check = "@Check";
            }
        }

        /// <summary>
        /// Toggle button for stopping on exit, built the same way as BtnLooped.
        /// </summary>
        public class BtnStopOnExit : ParsedWidget
        {
            public readonly Check _Check;

            public Button It
            {
                get { return Widget as Button; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public BtnStopOnExit(Lime.Widget widget)
            {
                Widget = widget;

                // Looked up under this button, so each toggle gets its own check even though both
                // use @Check.
                _Check = new Check(Widget["@Check"]);
            }

            #region Animations
            /// <summary>
            /// Same three states as BtnLooped, run on this button.
            /// </summary>
            public Button RunAnimationNormal()
            {
                Widget.RunAnimation("Normal");
                return Widget as Button;
            }

            public Button RunAnimationFocus()
            {
                Widget.RunAnimation("Focus");
                return Widget as Button;
            }

            public Button RunAnimationPresss()
            {
                Widget.RunAnimation("Presss");
                return Widget as Button;
            }
            #endregion // Animations

            #region Parts
            /// <summary>
            /// Check frame of this button, reached only through _Check.
            /// </summary>
            public class Check : ParsedWidget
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

                public Check(Lime.Widget widget)
                {
                    Widget = widget;
                }
            }
            #endregion // Parts

            // Tree ids declaration
            public static class Ids
            {
                public const string Check = "@Check";
            }
        }

        /// <summary>
        /// Frame holding the slot origin and its text child.
        /// </summary>
        public class SlotOrigin : ParsedWidget
        {
            public readonly Text _Text;

            public Frame It
            {
                get { return Widget as Frame; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public SlotOrigin(Lime.Widget widget)
            {
                Widget = widget;

                // The text is looked up under the origin frame, not the root.
                _Text = new Text(Widget["@Text"]);
            }

            #region Parts
            /// <summary>
            /// Reads as SimpleText; null if the child has another type.
            /// </summary>
            public class Text : ParsedWidget
            {
                public SimpleText It
                {
                    get { return Widget as SimpleText; }
                }

                public bool Visible
                {
                    get { return Widget.Visible; }
                    set { Widget.Visible = value; }
                }

                public Text(Lime.Widget widget)
                {
                    Widget = widget;
                }
            }
            #endregion // Parts

            // Tree ids declaration
            public static class Ids
            {
                /// <summary>
                /// Key of the text child, relative to SlotOrigin.
                /// </summary>
                public const string Text = "@Text";
            }
        }

        /// <summary>
        /// Title part; It casts to SimpleText.
        /// </summary>
        public class Title : ParsedWidget
        {
            public SimpleText It
            {
                get { return Widget as SimpleText; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public Title(Lime.Widget widget)
            {
                Widget = widget;
            }
        }

        /// <summary>
        /// OK button with five animation states, each started by name and returning the button.
        /// </summary>
        public class BtnOk : ParsedWidget
        {
            public Button It
            {
                get { return Widget as Button; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public BtnOk(Lime.Widget widget)
            {
                Widget = widget;
            }

            #region Animations
            public Button RunAnimationNormal()
            {
                Widget.RunAnimation("Normal");
                return Widget as Button;
            }

            public Button RunAnimationFocus()
            {
                Widget.RunAnimation("Focus");
                return Widget as Button;
            }

            public Button RunAnimationPress()
            {
                Widget.RunAnimation("Press");
                return Widget as Button;
            }

            public Button RunAnimationRelease()
            {
                Widget.RunAnimation("Release");
                return Widget as Button;
            }

            /// <summary>
            /// Disable state of the OK button; returns the button so the caller can keep using it.
            /// </summary>
            public Button RunAnimationDisable()
            {
                Widget.RunAnimation("Disable");
                return Widget as Button;
            }
            #endregion // Animations
        }

        /// <summary>
        /// Cancel button with the same five states as BtnOk.
        /// </summary>
        public class BtnCancel : ParsedWidget
        {
            public Button It
            {
                get { return Widget as Button; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public BtnCancel(Lime.Widget widget)
            {
                Widget = widget;
            }

            #region Animations
            public Button RunAnimationNormal()
            {
                Widget.RunAnimation("Normal");
                return Widget as Button;
            }

            public Button RunAnimationFocus()
            {
                Widget.RunAnimation("Focus");
                return Widget as Button;
            }

            public Button RunAnimationPress()
            {
                Widget.RunAnimation("Press");
                return Widget as Button;
            }

            public Button RunAnimationRelease()
            {
                Widget.RunAnimation("Release");
                return Widget as Button;
            }

            public Button RunAnimationDisable()
            {
                Widget.RunAnimation("Disable");
                return Widget as Button;
            }
            #endregion // Animations
        }

        /// <summary>
        /// Slots frame; this wrapper adds no parts or animations, so callers work on It directly.
        /// </summary>
        public class Slots : ParsedWidget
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

            public Slots(Lime.Widget widget)
            {
                Widget = widget;
            }
        }

        /// <summary>
        /// Slider frame, likewise a bare wrapper around the looked-up child.
        /// </summary>
        public class Slider : ParsedWidget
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

            public Slider(Lime.Widget widget)
            {
                Widget = widget;
            }
        }
        #endregion // Parts

        // Tree ids declaration
        public static class Ids
        {
            /// <summary>
            /// Keys the constructor uses, relative to the root frame.
            /// </summary>
            public const string Title = "@Title";
            public const string BtnOk = "@BtnOk";
            public const string BtnCancel = "@BtnCancel";
            public const string Slots = "@Slots";
            public const string Slider = "@Slider";
            /// <summary>
            /// The last three are the composite parts whose own Ids hold their inner keys.
            /// </summary>
            public const string BtnLooped = ">BtnLooped";
            public const string BtnStopOnExit = ">BtnStopOnExit";
            public const string SlotOrigin = ">SlotOrigin";
        }
    }
}
