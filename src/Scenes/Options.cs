/*
 * Gives typed access to the options screen. The constructor loads Shell/Options.scene as a Frame,
 * then looks up seven child widgets by the names in Ids and wraps each in its own nested class.
 * The four checkboxes and the OK button are typed as Lime Buttons with one method per state
 * animation; the two sliders are typed as Lime Sliders with NormalMin and NormalMax animations.
 * Each RunAnimation method starts the named animation on the wrapped widget and returns it cast to
 * its Lime type. The wrappers hold the scene's own widget objects, so changes made through them
 * show on screen.
 */
using Lime;

namespace MM6.Scenes
{
	public class Options : ParsedWidget
	{
		public global::Lime.Frame It => (global::Lime.Frame)this.Widget;

		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}

		public Options()
		{
			Widget = new Frame("Shell/Options.scene");
			// Children are looked up once, after Widget is set, so each lookup runs against the
			// loaded scene; the names must match the scene's node names exactly.
			_CheckVoices = new CheckVoices(Widget[Ids.CheckVoices]);
			_CheckCursors = new CheckCursors(Widget[Ids.CheckCursors]);
			_CheckFullScreen = new CheckFullScreen(Widget[Ids.CheckFullScreen]);
			_CheckWideScreen = new CheckWideScreen(Widget[Ids.CheckWideScreen]);
			_BtnOk = new BtnOk(Widget[Ids.BtnOk]);
			_Music_Slider = new Music_Slider(Widget[Ids.Music_Slider]);
			_Sound_Slider = new Sound_Slider(Widget[Ids.Sound_Slider]);
		}

		/// <summary>
		/// Assigned only in the constructor, so each wrapper refers to the same child widget for
		/// the life of the screen.
		/// </summary>
		public readonly CheckVoices _CheckVoices;
		public readonly CheckCursors _CheckCursors;
		public readonly CheckFullScreen _CheckFullScreen;
		public readonly CheckWideScreen _CheckWideScreen;
		public readonly BtnOk _BtnOk;
		public readonly Music_Slider _Music_Slider;
		public readonly Sound_Slider _Sound_Slider;

		/// <summary>
		/// Starts the frame's "Show" animation and returns the frame itself.
		/// </summary>
		public Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (global::Lime.Frame)Widget;
		}

		public Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (global::Lime.Frame)Widget;
		}
		
		/// <summary>
		/// Child names used by the constructor; renaming a node in the scene requires the same
		/// change here.
		/// </summary>
		public static class Ids {
			public const string CheckVoices = "@CheckVoices";
			public const string CheckCursors = "@CheckCursors";
			public const string CheckFullScreen = "@CheckFullScreen";
			public const string CheckWideScreen = "@CheckWideScreen";
			public const string BtnOk = "@BtnOk";
			public const string Music_Slider = "@Music_Slider";
			public const string Sound_Slider = "@Sound_Slider";
		}
		
		/// <summary>
		/// Wraps an existing child widget instead of loading a scene; It casts to Button, so a
		/// widget of another type throws InvalidCastException on access.
		/// </summary>
		public class CheckVoices : ParsedWidget
		{
			public global::Lime.Button It => (global::Lime.Button)this.Widget;

			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}

			/// <summary>
			/// Only stores the given widget; the caller chooses which child it is.
			/// </summary>
			public CheckVoices(Widget widget)
			{
				this.Widget = widget;
			}

			/// <summary>
			/// Each of the five methods runs the button animation of the same name and returns the
			/// widget as a Button.
			/// </summary>
			public Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (global::Lime.Button)Widget;
			}
		}

		/// <summary>
		/// Same shape as CheckVoices, wrapping the cursors checkbox found under Ids.CheckCursors.
		/// </summary>
		public class CheckCursors : ParsedWidget
		{
			public global::Lime.Button It => (global::Lime.Button)this.Widget;

			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}

			public CheckCursors(Widget widget)
			{
				this.Widget = widget;
			}

			public Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (global::Lime.Button)Widget;
			}
		}

		/// <summary>
		/// Same shape as CheckVoices, wrapping the full-screen checkbox found under
		/// Ids.CheckFullScreen.
		/// </summary>
		public class CheckFullScreen : ParsedWidget
		{
			public global::Lime.Button It => (global::Lime.Button)this.Widget;

			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}

			public CheckFullScreen(Widget widget)
			{
				this.Widget = widget;
			}

			public Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (global::Lime.Button)Widget;
			}
		}

		/// <summary>
		/// Same shape as CheckVoices, wrapping the wide-screen checkbox found under
		/// Ids.CheckWideScreen.
		/// </summary>
		public class CheckWideScreen : ParsedWidget
		{
			public global::Lime.Button It => (global::Lime.Button)this.Widget;

			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}

			public CheckWideScreen(Widget widget)
			{
				this.Widget = widget;
			}

			public Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (global::Lime.Button)Widget;
			}
		}

		/// <summary>
		/// Same shape as the checkboxes, wrapping the confirm button found under Ids.BtnOk.
		/// </summary>
		public class BtnOk : ParsedWidget
		{
			public global::Lime.Button It => (global::Lime.Button)this.Widget;

			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}

			public BtnOk(Widget widget)
			{
				this.Widget = widget;
			}

			public Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (global::Lime.Button)Widget;
			}

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (global::Lime.Button)Widget;
			}
		}

		/// <summary>
		/// Wraps the music slider; It casts to Slider, so the widget must be a Lime Slider.
		/// </summary>
		public class Music_Slider : ParsedWidget
		{
			public global::Lime.Slider It => (global::Lime.Slider)this.Widget;

			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}

			public Music_Slider(Widget widget)
			{
				this.Widget = widget;
			}

			/// <summary>
			/// NormalMin and NormalMax run the slider animations of those names and return the
			/// widget as a Slider.
			/// </summary>
			public Slider RunAnimationNormalMin()
			{
				Widget.RunAnimation("NormalMin");
				return (global::Lime.Slider)Widget;
			}

			public Slider RunAnimationNormalMax()
			{
				Widget.RunAnimation("NormalMax");
				return (global::Lime.Slider)Widget;
			}
		}

		/// <summary>
		/// Same shape as Music_Slider, wrapping the sound slider found under Ids.Sound_Slider.
		/// </summary>
		public class Sound_Slider : ParsedWidget
		{
			public global::Lime.Slider It => (global::Lime.Slider)this.Widget;

			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}

			public Sound_Slider(Widget widget)
			{
				this.Widget = widget;
			}

			public Slider RunAnimationNormalMin()
			{
				Widget.RunAnimation("NormalMin");
				return (global::Lime.Slider)Widget;
			}

			public Slider RunAnimationNormalMax()
			{
				Widget.RunAnimation("NormalMax");
				return (global::Lime.Slider)Widget;
			}
		}
	}
}
