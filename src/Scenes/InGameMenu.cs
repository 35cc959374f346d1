/*
 * Wraps the in-game options menu scene. The constructor loads the scene into a frame, then looks
 * up eight child widgets by id and wraps each in a nested class of its own. Every wrapper stores
 * the looked-up widget as its Widget and casts it to the expected type in It. Visible is forwarded
 * straight to the widget. RunAnimation methods start a fixed, named animation and return the cast
 * widget so calls can be chained.
 */
namespace MM6.Scenes
{
	public class InGameMenu : ParsedWidget
	{
		/// <summary>
		/// Built once in the constructor and read-only afterwards; each field wraps the child found
		/// under the matching key in Ids.
		/// </summary>
		public readonly InGameMenu.BtnClose _BtnClose;
		public readonly InGameMenu.CheckVoices _CheckVoices;
		public readonly InGameMenu.CheckCursors _CheckCursors;
		public readonly InGameMenu.CheckFullScreen _CheckFullScreen;
		public readonly InGameMenu.CheckWideScreen _CheckWideScreen;
		public readonly InGameMenu.BtnMainMenu _BtnMainMenu;
		public readonly InGameMenu.Music_Slider _Music_Slider;
		public readonly InGameMenu.Sound_Slider _Sound_Slider;

		/// <summary>
		/// Keys passed to the frame's indexer; the '@' prefix is part of each key as written, so
		/// each string must match a child's id in the scene exactly.
		/// </summary>
		public static class Ids
		{
			public const string BtnClose = "@BtnClose";
			public const string CheckVoices = "@CheckVoices";
			public const string CheckCursors = "@CheckCursors";
			public const string CheckFullScreen = "@CheckFullScreen";
			public const string CheckWideScreen = "@CheckWideScreen";
			public const string BtnMainMenu = "@BtnMainMenu";
			public const string Music_Slider = "@Music_Slider";
			public const string Sound_Slider = "@Sound_Slider";
		}

		/// <summary>
		/// Casts on each read and throws InvalidCastException if Widget is not a Frame; the
		/// constructor stores a new Frame, so this holds as long as Widget is not replaced.
		/// </summary>
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		/// <summary>
		/// Reads and writes go straight to the widget, and the wrapper keeps no copy of the flag.
		/// </summary>
		public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

		public InGameMenu()
		{
			Widget = new Lime.Frame("Shell/InGameMenu.scene");
			// Children are looked up only after Widget is assigned above; moving these lines
			// before that assignment would index a widget that is not set yet.
			_BtnClose = new InGameMenu.BtnClose(Widget[Ids.BtnClose]);
			_CheckVoices = new InGameMenu.CheckVoices(Widget[Ids.CheckVoices]);
			_CheckCursors = new InGameMenu.CheckCursors(Widget[Ids.CheckCursors]);
			_CheckFullScreen = new InGameMenu.CheckFullScreen(Widget[Ids.CheckFullScreen]);
			_CheckWideScreen = new InGameMenu.CheckWideScreen(Widget[Ids.CheckWideScreen]);
			_BtnMainMenu = new InGameMenu.BtnMainMenu(Widget[Ids.BtnMainMenu]);
			_Music_Slider = new InGameMenu.Music_Slider(Widget[Ids.Music_Slider]);
			_Sound_Slider = new InGameMenu.Sound_Slider(Widget[Ids.Sound_Slider]);
		}

		/// <summary>
		/// Passes a fixed animation name to the widget and returns the frame cast as in It, so a
		/// cast failure would surface here too.
		/// </summary>
		public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
		public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame)Widget; }


		/// <summary>
		/// Wraps an existing child handed in by the menu's constructor instead of loading a scene.
		/// It has the four button animations but no Disable, unlike the check wrappers.
		/// </summary>
		public class BtnClose : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			/// <summary>
			/// Stores the widget as given, with no check, so a missing or wrongly typed child is
			/// noticed only on the first use of It, Visible or an animation method.
			/// </summary>
			public BtnClose(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// The check is exposed as a Button, not a dedicated check type, and adds a Disable
		/// animation on top of the four button states.
		/// </summary>
		public class CheckVoices : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public CheckVoices(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Same shape as CheckVoices, bound to the child under Ids.CheckCursors.
		/// </summary>
		public class CheckCursors : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public CheckCursors(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Same shape as CheckVoices, bound to the child under Ids.CheckFullScreen.
		/// </summary>
		public class CheckFullScreen : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public CheckFullScreen(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Same shape as CheckVoices, bound to the child under Ids.CheckWideScreen.
		/// </summary>
		public class CheckWideScreen : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public CheckWideScreen(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Has the same five animations as the check wrappers, including the Disable that BtnClose
		/// lacks.
		/// </summary>
		public class BtnMainMenu : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public BtnMainMenu(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Exposed as a Slider with only two animations, NormalMin and NormalMax. Like the other
		/// methods, they only start an animation; the wrapper itself never sets a slider value.
		/// </summary>
		public class Music_Slider : ParsedWidget
		{

			public Lime.Slider It { get { return (Lime.Slider)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public Music_Slider(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Slider RunAnimationNormalMin() { Widget.RunAnimation("NormalMin"); return (Lime.Slider)Widget; }
			public Lime.Slider RunAnimationNormalMax() { Widget.RunAnimation("NormalMax"); return (Lime.Slider)Widget; }
		}

		/// <summary>
		/// Identical in shape to Music_Slider, bound to the child under Ids.Sound_Slider.
		/// </summary>
		public class Sound_Slider : ParsedWidget
		{

			public Lime.Slider It { get { return (Lime.Slider)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public Sound_Slider(Lime.Widget widget)
			{
				Widget = widget;
			}

			/// <summary>
			/// The animation names are fixed strings, so renaming an animation in the scene
			/// requires changing the matching string here.
			/// </summary>
			public Lime.Slider RunAnimationNormalMin() { Widget.RunAnimation("NormalMin"); return (Lime.Slider)Widget; }
			public Lime.Slider RunAnimationNormalMax() { Widget.RunAnimation("NormalMax"); return (Lime.Slider)Widget; }
		}
	}
}
