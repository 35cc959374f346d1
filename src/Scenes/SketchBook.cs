/*
 * Wraps the sketchbook scene in a Frame and exposes one method per animation in it, covering
 * showing, opening, four pages, a compass view, closing and hiding. Each method just starts its
 * named animation on the widget and returns the same Frame. Nothing here orders or checks these
 * calls.
 */
using Lime;

// ReSharper disable once CheckNamespace
namespace MM6.Scenes
{
	public class SketchBook : ParsedWidget
    {
		new public Frame It { get { return (Frame)this.Widget; } }
		public bool Visible { get { return this.Widget.Visible; } set { this.Widget.Visible = value; } }

		public SketchBook()
        {
            Widget = new Frame("Common/IrvingSketchbook/SketchBook.scene");
        }
		/// <summary>
		/// Starts ShowBook only; opening a page needs a separate OpenPage call.
		/// </summary>
		public Frame RunAnimationShowBook()
        {
            Widget.RunAnimation("ShowBook");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationOpenPage()
        {
            Widget.RunAnimation("OpenPage");
            return (Frame)this.Widget;
        }	

		/// <summary>
		/// Page01 through Page04 each select one page animation by its fixed name.
		/// </summary>
		public Frame RunAnimationPage01()
        {
            Widget.RunAnimation("Page01");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationPage02()
        {
            Widget.RunAnimation("Page02");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationPage03()
        {
            Widget.RunAnimation("Page03");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationPage04()
        {
            Widget.RunAnimation("Page04");
            return (Frame)this.Widget;
        }	

		/// <summary>
		/// The animation name is spelled Compas, and the scene must use exactly that spelling.
		/// </summary>
		public Frame RunAnimationCompas()
        {
            Widget.RunAnimation("Compas");
            return (Frame)this.Widget;
        }	

		/// <summary>
		/// CloseBook and HideBook are separate animations, so calling one does not run the other.
		/// </summary>
		public Frame RunAnimationCloseBook()
        {
            Widget.RunAnimation("CloseBook");
            return (Frame)this.Widget;
        }	

		public Frame RunAnimationHideBook()
        {
            Widget.RunAnimation("HideBook");
            return (Frame)this.Widget;
        }	}
}
