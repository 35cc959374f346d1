/*
 * Builds the intro screen from Shell/Intro.scene and wraps two of its children, a skip button and
 * a movie, in typed helpers. Each helper is created right after the root frame loads and keeps
 * only the widget handed to it. Visibility and animation calls therefore go straight to the
 * scene's widgets, and the wrappers hold no state of their own. The Ids strings repeat the lookup
 * keys that the constructor writes as literals, so renaming a child in the scene means updating
 * both places.
 */
using Lime;

namespace MM6.Scenes
{
	public class Intro: ParsedWidget
	{
		public readonly Intro.BtnSkip _BtnSkip;
		public readonly Intro.Movie _Movie;
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public Intro()
		{
			Widget = new Lime.Frame("Shell/Intro.scene");
			// The root frame must be assigned first, because both child lookups index into it.
			_BtnSkip = new Intro.BtnSkip(Widget["@BtnSkip"]);
			_Movie = new Intro.Movie(Widget["@Movie"]);
		}
		#region BtnSkip
		public class BtnSkip: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnSkip(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationLoop()
			{
				Widget.RunAnimation("Loop");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocusEnd()
			{
				Widget.RunAnimation("FocusEnd");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Lime.Button)Widget;
			}
		}
		#endregion
		#region Movie
		public class Movie: ParsedWidget
		{
			public Lime.Movie It { get { return (Lime.Movie)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public Movie(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		#endregion
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}
		public static class Ids
		{
			public const string BtnSkip = "@BtnSkip";
			public const string Movie = "@Movie";
		}
	}
}
