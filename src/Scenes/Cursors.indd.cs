/*
 * Loads the common cursors scene into a Frame with no typed parts or animations, exposing it
 * through It and Visible.
 */
using Lime;

namespace MM6.Scenes
{
    public class Cursors : ParsedWidget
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
        public Cursors()
        {
            Widget = new Frame("Common/Cursors.scene");
        }
        #endregion // Ctor
    }
}
