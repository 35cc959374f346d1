/*
 * Builds the main menu from Shell/MainMenu.scene and wraps its children in typed helpers: buttons,
 * a window frame, and a typewriter subtree that has its own nested helpers. The constructor loads
 * the root first, then looks up each child by key and hands it to a wrapper that stores nothing
 * but that widget. Every helper reads and writes the scene's widgets directly, starting named
 * animations and forwarding visibility, so the wrappers carry no state of their own. The Ids
 * classes repeat the lookup keys as constants, which must stay equal to the literals in the
 * constructors.
 */
using System;
using Lime;

namespace MM6.Scenes
{
	public class MainMenu: ParsedWidget
	{
		/// <summary>
		/// Each wrapper is built once in the constructor and never reassigned, so it stays bound to
		/// the widget found when the scene was loaded.
		/// </summary>
		public readonly MainMenu.BtnSkip _BtnSkip;
		public readonly MainMenu.Window _Window;
		public readonly MainMenu.BtnPlay _BtnPlay;
		public readonly MainMenu.BtnRavenRoom _BtnRavenRoom;
		public readonly MainMenu.BtnAchievements _BtnAchievements;
		public readonly MainMenu.BtnOptions _BtnOptions;
		public readonly MainMenu.BtnExit _BtnExit;
		public readonly MainMenu.BtnBonus _BtnBonus;
		public readonly MainMenu.TypeWriter_Ani _TypeWriter_Ani;
		/// <summary>
		/// The root is created as a Lime.Frame in the constructor, so this cast holds unless Widget
		/// is replaced afterwards; a widget of another type would make the cast throw
		/// InvalidCastException.
		/// </summary>
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }

		/// <summary>
		/// Forwards straight to the root widget's flag, so the value always reflects the widget
		/// itself, including changes made without going through this wrapper.
		/// </summary>
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public MainMenu()
		{
			// The root must be assigned before the lookups below, since each of them indexes into
			// it.
			Widget = new Lime.Frame("Shell/MainMenu.scene");
			// Each key here is a literal that must match the child's name in the scene; Ids
			// repeats it as a constant that the constructor does not use, so both have to be
			// edited together.
			_BtnSkip = new MainMenu.BtnSkip(Widget["@BtnSkip"]);
			_Window = new MainMenu.Window(Widget["@Window"]);
			_BtnPlay = new MainMenu.BtnPlay(Widget["@BtnPlay"]);
			_BtnRavenRoom = new MainMenu.BtnRavenRoom(Widget["@BtnRavenRoom"]);
			_BtnAchievements = new MainMenu.BtnAchievements(Widget["@BtnAchievements"]);
			_BtnOptions = new MainMenu.BtnOptions(Widget["@BtnOptions"]);
			_BtnExit = new MainMenu.BtnExit(Widget["@BtnExit"]);
			_BtnBonus = new MainMenu.BtnBonus(Widget["@BtnBonus"]);
			// This key starts with '>' instead of '@'; it is passed exactly as written, and
			// Ids.TypeWriter_Ani carries the same prefix.
			_TypeWriter_Ani = new MainMenu.TypeWriter_Ani(Widget[">TypeWriter_Ani"]);
		}
		#region TypeWriter_Ani
		/// <summary>
		/// Wraps one child of the menu and builds thirteen further wrappers from it, resolving each
		/// one by indexing this widget rather than the menu root.
		/// </summary>
		public class TypeWriter_Ani: ParsedWidget
		{
			/// <summary>
			/// Assigned once in the constructor below and never reassigned; each holds a wrapper
			/// over a widget reached through the typewriter.
			/// </summary>
			public readonly MainMenu.TypeWriter_Ani.AlreadyExist _AlreadyExist;
			public readonly MainMenu.TypeWriter_Ani.EnterNameButtons _EnterNameButtons;
			public readonly MainMenu.TypeWriter_Ani.Hammer_RotateMe _Hammer_RotateMe;
			public readonly MainMenu.TypeWriter_Ani.KeyBoard_Ani _KeyBoard_Ani;
			public readonly MainMenu.TypeWriter_Ani.CarriageMoveMe_Ani _CarriageMoveMe_Ani;
			public readonly MainMenu.TypeWriter_Ani.BtnOkGroup _BtnOkGroup;
			public readonly MainMenu.TypeWriter_Ani.BtnCancelGroup _BtnCancelGroup;
			public readonly MainMenu.TypeWriter_Ani.BtnChangeProfile _BtnChangeProfile;
			public readonly MainMenu.TypeWriter_Ani.BtnInvite _BtnInvite;
			public readonly MainMenu.TypeWriter_Ani.PaperGroup _PaperGroup;
			public readonly MainMenu.TypeWriter_Ani.BtnOk _BtnOk;
			public readonly MainMenu.TypeWriter_Ani.BtnCancel _BtnCancel;
			public readonly MainMenu.TypeWriter_Ani.PlayerName _PlayerName;
			/// <summary>
			/// Casts to Lime.Frame; the menu constructor passes whatever its '&gt;' lookup
			/// returned, so this cast holds only if that child is a frame in the scene.
			/// </summary>
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			/// <summary>
			/// The widget is stored first because every lookup that follows goes through it; the
			/// key strings match the Ids further down in this class.
			/// </summary>
			public TypeWriter_Ani(Lime.Widget widget)
			{
				Widget = widget;
				_AlreadyExist = new MainMenu.TypeWriter_Ani.AlreadyExist(Widget["@AlreadyExist"]);
				_EnterNameButtons = new MainMenu.TypeWriter_Ani.EnterNameButtons(Widget["@EnterNameButtons"]);
				_Hammer_RotateMe = new MainMenu.TypeWriter_Ani.Hammer_RotateMe(Widget["@Hammer_RotateMe"]);
				_KeyBoard_Ani = new MainMenu.TypeWriter_Ani.KeyBoard_Ani(Widget["@KeyBoard_Ani"]);
				_CarriageMoveMe_Ani = new MainMenu.TypeWriter_Ani.CarriageMoveMe_Ani(Widget["@CarriageMoveMe_Ani"]);
				// The Ok and Cancel groups and the Ok and Cancel buttons are looked up under four
				// separate keys, so each pair yields two wrappers over different widgets.
				_BtnOkGroup = new MainMenu.TypeWriter_Ani.BtnOkGroup(Widget["@BtnOkGroup"]);
				_BtnCancelGroup = new MainMenu.TypeWriter_Ani.BtnCancelGroup(Widget["@BtnCancelGroup"]);
				_BtnChangeProfile = new MainMenu.TypeWriter_Ani.BtnChangeProfile(Widget["@BtnChangeProfile"]);
				_BtnInvite = new MainMenu.TypeWriter_Ani.BtnInvite(Widget["@BtnInvite"]);
				_PaperGroup = new MainMenu.TypeWriter_Ani.PaperGroup(Widget["@PaperGroup"]);
				_BtnOk = new MainMenu.TypeWriter_Ani.BtnOk(Widget["@BtnOk"]);
				_BtnCancel = new MainMenu.TypeWriter_Ani.BtnCancel(Widget["@BtnCancel"]);
				_PlayerName = new MainMenu.TypeWriter_Ani.PlayerName(Widget["@PlayerName"]);
			}
			#region AlreadyExist
			/// <summary>
			/// A frame with a Show and Hide pair; each helper starts the animation by name and
			/// hands back the same frame.
			/// </summary>
			public class AlreadyExist: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public AlreadyExist(Lime.Widget widget)
				{
					Widget = widget;
				}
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
			}
			#endregion
			#region EnterNameButtons
			/// <summary>
			/// A frame with two animations named One and Two; nothing here decides which one to
			/// run.
			/// </summary>
			public class EnterNameButtons: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public EnterNameButtons(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Frame RunAnimationOne()
				{
					Widget.RunAnimation("One");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationTwo()
				{
					Widget.RunAnimation("Two");
					return (Lime.Frame)Widget;
				}
			}
			#endregion
			#region Hammer_RotateMe
			/// <summary>
			/// A frame whose only generated helper is Start.
			/// </summary>
			public class Hammer_RotateMe: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public Hammer_RotateMe(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Frame RunAnimationStart()
				{
					Widget.RunAnimation("Start");
					return (Lime.Frame)Widget;
				}
			}
			#endregion
			#region KeyBoard_Ani
			/// <summary>
			/// Exposes only the frame and its visibility; it has no animation helper, so any
			/// animation must be started through It.
			/// </summary>
			public class KeyBoard_Ani: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public KeyBoard_Ani(Lime.Widget widget)
				{
					Widget = widget;
				}
			}
			#endregion
			#region CarriageMoveMe_Ani
			/// <summary>
			/// A frame with three animations, TypeName, PaperRoll and PaperRolled; the helpers keep
			/// no record of which ran last, so callers choose the order.
			/// </summary>
			public class CarriageMoveMe_Ani: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public CarriageMoveMe_Ani(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Frame RunAnimationTypeName()
				{
					Widget.RunAnimation("TypeName");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationPaperRoll()
				{
					Widget.RunAnimation("PaperRoll");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationPaperRolled()
				{
					Widget.RunAnimation("PaperRolled");
					return (Lime.Frame)Widget;
				}
			}
			#endregion
			#region BtnOkGroup
			/// <summary>
			/// BtnOkGroup and BtnCancelGroup below both offer Hide and Show, yet they are separate
			/// types. They wrap the group frames, not the BtnOk and BtnCancel buttons.
			/// </summary>
			public class BtnOkGroup: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public BtnOkGroup(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationShow()
				{
					Widget.RunAnimation("Show");
					return (Lime.Frame)Widget;
				}
			}
			#endregion
			#region BtnCancelGroup
			public class BtnCancelGroup: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public BtnCancelGroup(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationShow()
				{
					Widget.RunAnimation("Show");
					return (Lime.Frame)Widget;
				}
			}
			#endregion
			#region BtnChangeProfile
			/// <summary>
			/// Treats the child as a Lime.Button: It and each helper cast to that type, so a
			/// different widget under this key would make the cast throw InvalidCastException.
			/// </summary>
			public class BtnChangeProfile: ParsedWidget
			{
				public Lime.Button It { get { return (Lime.Button)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public BtnChangeProfile(Lime.Widget widget)
				{
					Widget = widget;
				}
				/// <summary>
				/// Every helper in these wrappers starts the animation first and casts after, so on
				/// a type mismatch the animation has already been started when the cast throws.
				/// </summary>
				public Lime.Button RunAnimationNormal()
				{
					Widget.RunAnimation("Normal");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationFocus()
				{
					Widget.RunAnimation("Focus");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationPress()
				{
					Widget.RunAnimation("Press");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationRelease()
				{
					Widget.RunAnimation("Release");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationDisable()
				{
					Widget.RunAnimation("Disable");
					return (Lime.Button)Widget;
				}
			}
			#endregion
			#region BtnInvite
			/// <summary>
			/// Same five button animations as BtnChangeProfile: Normal, Focus, Press, Release and
			/// Disable.
			/// </summary>
			public class BtnInvite: ParsedWidget
			{
				public Lime.Button It { get { return (Lime.Button)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public BtnInvite(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Button RunAnimationNormal()
				{
					Widget.RunAnimation("Normal");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationFocus()
				{
					Widget.RunAnimation("Focus");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationPress()
				{
					Widget.RunAnimation("Press");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationRelease()
				{
					Widget.RunAnimation("Release");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationDisable()
				{
					Widget.RunAnimation("Disable");
					return (Lime.Button)Widget;
				}
			}
			#endregion
			#region PaperGroup
			/// <summary>
			/// A frame with Def and Fold animations, each run by name on the paper group.
			/// </summary>
			public class PaperGroup: ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public PaperGroup(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationFold()
				{
					Widget.RunAnimation("Fold");
					return (Lime.Frame)Widget;
				}
			}
			#endregion
			#region BtnOk
			/// <summary>
			/// The Ok button itself, looked up under its own key and separate from the BtnOkGroup
			/// frame.
			/// </summary>
			public class BtnOk: ParsedWidget
			{
				public Lime.Button It { get { return (Lime.Button)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public BtnOk(Lime.Widget widget)
				{
					Widget = widget;
				}
				/// <summary>
				/// Callers can chain on the returned button, since it is the same widget that It
				/// returns.
				/// </summary>
				public Lime.Button RunAnimationNormal()
				{
					Widget.RunAnimation("Normal");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationFocus()
				{
					Widget.RunAnimation("Focus");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationPress()
				{
					Widget.RunAnimation("Press");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationRelease()
				{
					Widget.RunAnimation("Release");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationDisable()
				{
					Widget.RunAnimation("Disable");
					return (Lime.Button)Widget;
				}
			}
			#endregion
			#region BtnCancel
			/// <summary>
			/// The Cancel button, separate from the BtnCancelGroup frame and with the same five
			/// animations as BtnOk.
			/// </summary>
			public class BtnCancel: ParsedWidget
			{
				public Lime.Button It { get { return (Lime.Button)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public BtnCancel(Lime.Widget widget)
				{
					Widget = widget;
				}
				public Lime.Button RunAnimationNormal()
				{
					Widget.RunAnimation("Normal");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationFocus()
				{
					Widget.RunAnimation("Focus");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationPress()
				{
					Widget.RunAnimation("Press");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationRelease()
				{
					Widget.RunAnimation("Release");
					return (Lime.Button)Widget;
				}
				public Lime.Button RunAnimationDisable()
				{
					Widget.RunAnimation("Disable");
					return (Lime.Button)Widget;
				}
			}
			#endregion
			#region PlayerName
			/// <summary>
			/// Cast to Lime.SimpleText rather than Frame or Button, so It exposes the text widget's
			/// own members; no animation helpers are generated for it.
			/// </summary>
			public class PlayerName: ParsedWidget
			{
				public Lime.SimpleText It { get { return (Lime.SimpleText)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public PlayerName(Lime.Widget widget)
				{
					Widget = widget;
				}
			}
			#endregion
			/// <summary>
			/// Runs Type on the typewriter widget itself, not on any child wrapped above.
			/// </summary>
			public Lime.Frame RunAnimationType()
			{
				Widget.RunAnimation("Type");
				return (Lime.Frame)Widget;
			}
			/// <summary>
			/// Keys for the typewriter's children; the constructor uses its own copies of these
			/// literals, so the two have to be edited together.
			/// </summary>
			public static class Ids
			{
				public const string AlreadyExist = "@AlreadyExist";
				public const string EnterNameButtons = "@EnterNameButtons";
				public const string Hammer_RotateMe = "@Hammer_RotateMe";
				public const string KeyBoard_Ani = "@KeyBoard_Ani";
				public const string CarriageMoveMe_Ani = "@CarriageMoveMe_Ani";
				public const string BtnOkGroup = "@BtnOkGroup";
				public const string BtnCancelGroup = "@BtnCancelGroup";
				public const string BtnChangeProfile = "@BtnChangeProfile";
				public const string BtnInvite = "@BtnInvite";
				public const string PaperGroup = "@PaperGroup";
				public const string BtnOk = "@BtnOk";
				public const string BtnCancel = "@BtnCancel";
				public const string PlayerName = "@PlayerName";
			}
		}
		#endregion
		#region BtnSkip
		/// <summary>
		/// A distinct type from Intro.BtnSkip even though both offer Normal, Loop, Focus, FocusEnd
		/// and Press; one cannot stand in for the other.
		/// </summary>
		public class BtnSkip: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnSkip(Lime.Widget widget)
			{
				Widget = widget;
			}
			/// <summary>
			/// Loop and FocusEnd appear only on the skip buttons. The other menu buttons offer
			/// Disable instead, and all of them except BtnBonus also offer Release.
			/// </summary>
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
		#region Window
		/// <summary>
		/// A frame with Show, Shown, Intro2 and IntroStopped animations; the helpers keep no record
		/// of which one ran last.
		/// </summary>
		public class Window: ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public Window(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Frame RunAnimationShow()
			{
				Widget.RunAnimation("Show");
				return (Lime.Frame)Widget;
			}
			/// <summary>
			/// Shown is a different animation from Show; both are started by name, and which plays
			/// first is left to callers.
			/// </summary>
			public Lime.Frame RunAnimationShown()
			{
				Widget.RunAnimation("Shown");
				return (Lime.Frame)Widget;
			}
			public Lime.Frame RunAnimationIntro2()
			{
				Widget.RunAnimation("Intro2");
				return (Lime.Frame)Widget;
			}
			public Lime.Frame RunAnimationIntroStopped()
			{
				Widget.RunAnimation("IntroStopped");
				return (Lime.Frame)Widget;
			}
		}
		#endregion
		#region BtnPlay
		/// <summary>
		/// BtnPlay, BtnRavenRoom, BtnAchievements, BtnOptions and BtnExit share the same five
		/// animations: Normal, Focus, Press, Release and Disable. Each is still its own type, bound
		/// to its own key.
		/// </summary>
		public class BtnPlay: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnPlay(Lime.Widget widget)
			{
				Widget = widget;
			}
			/// <summary>
			/// Each helper passes a fixed animation name; if an animation is renamed in the scene,
			/// only these strings change, not the method names callers use.
			/// </summary>
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
		}
		#endregion
		#region BtnRavenRoom
		public class BtnRavenRoom: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnRavenRoom(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
		}
		#endregion
		#region BtnAchievements
		public class BtnAchievements: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnAchievements(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
		}
		#endregion
		#region BtnOptions
		public class BtnOptions: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnOptions(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
		}
		#endregion
		#region BtnExit
		public class BtnExit: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnExit(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
		}
		#endregion
		#region BtnBonus
		/// <summary>
		/// Unlike the other top-level menu buttons it has no Release helper, only Normal, Focus,
		/// Press and Disable.
		/// </summary>
		public class BtnBonus: ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnBonus(Lime.Widget widget)
			{
				Widget = widget;
			}
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return (Lime.Button)Widget;
			}
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
		}
		#endregion
		/// <summary>
		/// The root frame's own animations, Hide, Hidden and Show, are started on the menu frame
		/// rather than on any child.
		/// </summary>
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}
		/// <summary>
		/// Hidden and Hide are separate animation names in the scene; the helper only passes the
		/// string, so picking the right one is up to the caller.
		/// </summary>
		public Lime.Frame RunAnimationHidden()
		{
			Widget.RunAnimation("Hidden");
			return (Lime.Frame)Widget;
		}
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Lime.Frame)Widget;
		}
		/// <summary>
		/// Top-level keys; TypeWriter_Ani keeps the '&gt;' prefix that the constructor uses, while
		/// every other key starts with '@'.
		/// </summary>
		public static class Ids
		{
			public const string BtnSkip = "@BtnSkip";
			public const string Window = "@Window";
			public const string BtnPlay = "@BtnPlay";
			public const string BtnRavenRoom = "@BtnRavenRoom";
			public const string BtnAchievements = "@BtnAchievements";
			public const string BtnOptions = "@BtnOptions";
			public const string BtnExit = "@BtnExit";
			public const string BtnBonus = "@BtnBonus";
			public const string TypeWriter_Ani = ">TypeWriter_Ani";
		}
	}
}
