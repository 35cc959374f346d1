/*
 * Wraps the journal page shell scene as a tree of typed wrappers. The constructor loads the Frame
 * and wraps four children, and Entries in turn wraps three of its own children from the widget it
 * receives. Button wrappers offer Normal, Focus, Press and Release animations that return Button,
 * FlySpline exposes its child as a Spline, and the page itself runs Show and Hide. Each wrapper
 * holds a widget taken from the loaded scene.
 */
using Lime;

namespace MM6.Scenes
{
	public class JournalPage : ParsedWidget
	{
		/// <summary>
		/// These names are used exactly as written, prefixes included; Entries is the only child
		/// here whose key starts with &gt;.
		/// </summary>
		public static class Ids
		{
			public const string BtnAnywhereBlocker = "@BtnAnywhereBlocker";
			public const string BtnAnywhere = "@BtnAnywhere";
			public const string FlySpline = "@FlySpline";
			public const string Entries = ">Entries";
		}
		public readonly BtnAnywhereBlocker _BtnAnywhereBlocker;
		public readonly BtnAnywhere _BtnAnywhere;
		public readonly FlySpline _FlySpline;
		public readonly Entries _Entries;

		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		/// <summary>
		/// Widget must be assigned before the lookups, because each one indexes into the loaded
		/// Frame, and the readonly fields can only be set here.
		/// </summary>
		public JournalPage()
		{
			Widget = new Frame("Shell/JournalPage.scene");
			_BtnAnywhereBlocker = new BtnAnywhereBlocker(Widget[Ids.BtnAnywhereBlocker]);
			_BtnAnywhere = new BtnAnywhere(Widget[Ids.BtnAnywhere]);
			_FlySpline = new FlySpline(Widget[Ids.FlySpline]);
			_Entries = new Entries(Widget[Ids.Entries]);
		}

		public class Entries : ParsedWidget
		{
			/// <summary>
			/// These keys are looked up on the Entries widget passed to the constructor, not on the
			/// page root.
			/// </summary>
			public static class Ids
			{
				public const string Chapter_B = "@Chapter_B";
				public const string EntryB01_DrawPicture = "@EntryB01_DrawPicture";
				public const string Container = ">Container";
			}
			public readonly Chapter_B _Chapter_B;
			public readonly EntryB01_DrawPicture _EntryB01_DrawPicture;
			public readonly Container _Container;

			public Frame It { get { return (Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public Entries(Widget widget)
			{
				Widget = widget;
				_Chapter_B = new Chapter_B(Widget[Ids.Chapter_B]);
				_EntryB01_DrawPicture = new EntryB01_DrawPicture(Widget[Ids.EntryB01_DrawPicture]);
				_Container = new Container(Widget[Ids.Container]);
			}

			/// <summary>
			/// Container offers only typed access and visibility, and its It getter throws if the
			/// node is not a Frame.
			/// </summary>
			public class Container : ParsedWidget
			{
				public Frame It { get { return (Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public Container(Widget widget)
				{
					Widget = widget;
				}
			}

			public class Chapter_B : ParsedWidget
			{
				public Frame It { get { return (Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public Chapter_B(Widget widget)
				{
					Widget = widget;
				}
			}

			public class EntryB01_DrawPicture : ParsedWidget
			{
				public Frame It { get { return (Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public EntryB01_DrawPicture(Widget widget)
				{
					Widget = widget;
				}

				/// <summary>
				/// This starts Show on this entry's own widget, separately from the page-level Show
				/// further down.
				/// </summary>
				public Frame RunAnimationShow()
				{
					Widget.RunAnimation("Show");
					return (Frame)Widget;
				}

				public Frame RunAnimationShown()
				{
					Widget.RunAnimation("Shown");
					return (Frame)Widget;
				}
			}
		}

		/// <summary>
		/// BtnAnywhereBlocker and BtnAnywhere have identical members, and both cast their node to
		/// Button in It and in each RunAnimation return.
		/// </summary>
		public class BtnAnywhereBlocker : ParsedWidget
		{
			public Button It { get { return (Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnAnywhereBlocker(Widget widget)
			{
				Widget = widget;
			}

			public Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Button)Widget;
			}

			public Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Button)Widget;
			}

			public Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Button)Widget;
			}

			public Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (Button)Widget;
			}
		}

		public class BtnAnywhere : ParsedWidget
		{
			public Button It { get { return (Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnAnywhere(Widget widget)
			{
				Widget = widget;
			}

			public Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Button)Widget;
			}

			public Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Button)Widget;
			}

			public Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Button)Widget;
			}

			public Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (Button)Widget;
			}
		}

		public class FlySpline : ParsedWidget
		{
			public Spline It { get { return (Spline)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public FlySpline(Widget widget)
			{
				Widget = widget;
			}

		}


		/// <summary>
		/// This runs on the page root Frame only; child animations such as EntryB01_DrawPicture's
		/// Show need their own calls.
		/// </summary>
		public Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Frame)Widget;
		}

		public Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Frame)Widget;
		}
	}
}
