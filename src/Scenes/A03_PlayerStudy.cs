/*
 * Wraps the player's study scene, which the constructor loads as a Frame. Each RunAnimation method
 * starts the animation named by its suffix on the one shared widget and returns that frame: Idle,
 * Droop, Skip, PortalZoom, StartDroodBookSoundsHere and SkipTeleport. It and Visible both go
 * through that same widget, so hiding through Visible hides the frame that It returns.
 */
using Lime;

namespace MM6.Scenes
{
    public class A03_PlayerStudy : ParsedWidget
    {
        public Lime.Frame It { get { return (Lime.Frame)Widget; } }

        public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

        public A03_PlayerStudy()
        {
            Widget = new Lime.Frame("Locations/Chapter_A/A03_PlayerStudy/A03_PlayerStudy.scene");
        }

        public Lime.Frame RunAnimationIdle()
        {
            Widget.RunAnimation("Idle");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationDroop()
        {
            Widget.RunAnimation("Droop");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationSkip()
        {
            Widget.RunAnimation("Skip");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationPortalZoom()
        {
            Widget.RunAnimation("PortalZoom");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationStartDroodBookSoundsHere()
        {
            Widget.RunAnimation("StartDroodBookSoundsHere");
            return (Lime.Frame)Widget;
        }

        public Lime.Frame RunAnimationSkipTeleport()
        {
            Widget.RunAnimation("SkipTeleport");
            return (Lime.Frame)Widget;
        }
    }
}
