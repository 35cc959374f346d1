/*
 * Builds the BBT editing dialog's scene from Shell/EditBBT.scene and wraps five children, found by
 * the keys in Ids, as typed parts. The title and display text are SimpleText, OK and Cancel are
 * Buttons, and the editor is a TextBox. The shell dialog of the same name fills the title, reads
 * and writes the editor's text, and mirrors it with a caret into the display text. It binds its OK
 * and Cancel handlers to the same @BtnOk and @BtnCancel keys. Show and Hide run the root frame's
 * animations of those names.
 */
using Lime;

namespace MM6.Scenes
{
    public class EditBBT : ParsedWidget
    {
        /// <summary>
        /// All five parts are looked up once in the constructor and held in readonly fields.
        /// </summary>
        public readonly Title _Title;
        public readonly BtnOk _BtnOk;
        public readonly BtnCancel _BtnCancel;
        public readonly Text _Text;
        public readonly Edit _Edit;

        /// <summary>
        /// Null if the loaded root is not a Frame, since it casts with as.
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

        #region Ctor
        public EditBBT()
        {
            Widget = new Frame("Shell/EditBBT.scene");

            // Each part wraps whatever the indexer returns for its key; the keys match the
            // constants in Ids.
            _Title = new Title(Widget["@Title"]);
            _BtnOk = new BtnOk(Widget["@BtnOk"]);
            _BtnCancel = new BtnCancel(Widget["@BtnCancel"]);
            _Text = new Text(Widget["@Text"]);
            _Edit = new Edit(Widget["@Edit"]);
        }
        #endregion // Ctor

        #region Animations
        /// <summary>
        /// Returns the frame so a caller can keep working with it after starting the animation.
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
        /// Wraps the title child; the shell dialog sets its text to the area id.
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
        /// OK button part; each RunAnimation method starts the animation of its name on the button
        /// and returns it as a Button.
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

            public Button RunAnimationDisable()
            {
                Widget.RunAnimation("Disable");
                return Widget as Button;
            }
            #endregion // Animations
        }

        /// <summary>
        /// Same five button states as BtnOk, for the Cancel child.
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
        #endregion // Parts

        /// <summary>
        /// Display-only text; the shell dialog rewrites it every update with the editor text plus a
        /// blinking caret.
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
        /// <summary>
        /// It casts to TextBox; the shell dialog seeds its Text and sets Autofocus on it.
        /// </summary>
        public class Edit : ParsedWidget
        {
            public TextBox It
            {
                get { return Widget as TextBox; }
            }

            public bool Visible
            {
                get { return Widget.Visible; }
                set { Widget.Visible = value; }
            }

            public Edit(Lime.Widget widget)
            {
                Widget = widget;
            }
        }

        // Tree ids declaration
        public static class Ids
        {
            /// <summary>
            /// Keys match the constructor lookups and the button handler attributes in the shell
            /// dialog.
            /// </summary>
            public const string Title = "@Title";
            public const string BtnOk = "@BtnOk";
            public const string BtnCancel = "@BtnCancel";
            public const string Text = "@Text";
            public const string Edit = "@Edit";
        }
    }
}
