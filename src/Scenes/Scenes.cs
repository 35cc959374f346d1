/*
 * Each class wraps one Lime scene file in a typed object: the constructor loads a Frame from a
 * fixed resource path, It casts the stored widget to its concrete type, Visible forwards to the
 * widget, and each RunAnimation method starts one named animation and returns the widget so calls
 * can chain. Every member reads the Widget value the constructor assigned, so none of them works
 * before construction finishes. Confirmation also finds child widgets by "@"-prefixed ids and
 * wraps each in a nested class. Those nested wrappers take a widget that already exists instead of
 * loading a scene, so the parent dialog has to be built first.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// Each new instance loads its own Frame from the scene path, so two instances hold separate
	/// widget trees.
	/// </summary>
	public class A04_RavenRoom : ParsedWidget
	{
		/// <summary>
		/// The cast runs on every read and succeeds because the constructor stores a Frame.
		/// </summary>
		public Frame It { get { return (Frame)Widget; } }
		/// <summary>
		/// Holds no state of its own; reads and writes go straight to the wrapped widget.
		/// </summary>
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public A04_RavenRoom()
		{
			Widget = new Frame("Locations/Chapter_A/A04_RavenRoom/A04_RavenRoom.scene");
		}

		public Frame RunAnimationIdle()
		{
			// The name is passed through unchanged and must match an animation defined in the
			// scene file. The method returns the same Frame as It, so a caller can chain further
			// calls on it.
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}
	}

	public class A05_Raven_Room_HOS : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public A05_Raven_Room_HOS()
		{
			Widget = new Frame("Locations/Chapter_A/A05_Raven_Room_HOS/A05_Raven_Room_HOS.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}
	}

	/// <summary>
	/// Offers two named animations, Idle and Act. The caller picks which one to run, and nothing
	/// here records which one is active.
	/// </summary>
	public class B01a_Yard_Bush_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B01a_Yard_Bush_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B01a_Yard_Bush_CU/B01a_Yard_Bush_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationAct()
		{
			Widget.RunAnimation("Act");
			return (Frame)Widget;
		}
	}

	public class B01b_Yard_Trap_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B01b_Yard_Trap_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B01b_Yard_Trap_CU/B01b_Yard_Trap_CU.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		/// <summary>
		/// "Plank" is a scene-specific animation name and must exist in this scene.
		/// </summary>
		public Frame RunAnimationPlank()
		{
			Widget.RunAnimation("Plank");
			return (Frame)Widget;
		}
	}

	/// <summary>
	/// Exposes four named animations. The caller decides which to start and in what order, because
	/// the wrapper keeps no record of progress.
	/// </summary>
	public class B01_Yard : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B01_Yard()
		{
			Widget = new Frame("Locations/Chapter_B/B01_Yard/B01_Yard.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationScary()
		{
			Widget.RunAnimation("Scary");
			return (Frame)Widget;
		}

		public Frame RunAnimationPumpkin()
		{
			Widget.RunAnimation("Pumpkin");
			return (Frame)Widget;
		}

		/// <summary>
		/// SkipPumpkin is a separate animation from Pumpkin, and callers choose between the two
		/// explicitly.
		/// </summary>
		public Frame RunAnimationSkipPumpkin()
		{
			Widget.RunAnimation("SkipPumpkin");
			return (Frame)Widget;
		}
	}

	public class B02_Yard_Trash_IHOS : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B02_Yard_Trash_IHOS()
		{
			Widget = new Frame("Locations/Chapter_B/B02_Yard_Trash_IHOS/B02_Yard_Trash_IHOS.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationFire()
		{
			Widget.RunAnimation("Fire");
			return (Frame)Widget;
		}

		public Frame RunAnimationExtinguisher()
		{
			Widget.RunAnimation("Extinguisher");
			return (Frame)Widget;
		}

		/// <summary>
		/// ContinueFire is a separate entry point from Fire, so the caller decides which to run at
		/// each point.
		/// </summary>
		public Frame RunAnimationContinueFire()
		{
			Widget.RunAnimation("ContinueFire");
			return (Frame)Widget;
		}
	}

	/// <summary>
	/// Has no RunAnimation methods, so any animation on this scene has to be started through It.
	/// </summary>
	public class B12a_Entrance_Lantern_CU : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B12a_Entrance_Lantern_CU()
		{
			Widget = new Frame("Locations/Chapter_B/B12a_Entrance_Lantern_CU/B12a_Entrance_Lantern_CU.scene");
		}
	}

	public class B12_Entrance : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B12_Entrance()
		{
			Widget = new Frame("Locations/Chapter_B/B12_Entrance/B12_Entrance.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}
	}

	public class B13_Entrance_Warriors_PZ : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public B13_Entrance_Warriors_PZ()
		{
			Widget = new Frame("Locations/Chapter_B/B13_Entrance_Warriors_PZ/B13_Entrance_Warriors_PZ.scene");
		}

		public Frame RunAnimationIdle()
		{
			Widget.RunAnimation("Idle");
			return (Frame)Widget;
		}

		public Frame RunAnimationAct()
		{
			Widget.RunAnimation("Act");
			return (Frame)Widget;
		}
	}

	/// <summary>
	/// The path is under Shell rather than Locations, but the loading pattern is the same.
	/// </summary>
	public class CloseUpFrame : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public CloseUpFrame()
		{
			Widget = new Frame("Shell/CloseUpFrame.scene");
		}
	}

	public class Combine_Equipment : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public Combine_Equipment()
		{
			Widget = new Frame("Locations/CombineTools/Combine_Equipment/Combine_Equipment.scene");
		}

		/// <summary>
		/// Start and Done are the only animations exposed for this scene. The caller chooses when
		/// each one runs.
		/// </summary>
		public Frame RunAnimationStart()
		{
			Widget.RunAnimation("Start");
			return (Frame)Widget;
		}

		public Frame RunAnimationDone()
		{
			Widget.RunAnimation("Done");
			return (Frame)Widget;
		}
	}

	public class Combine_Lamp : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public Combine_Lamp()
		{
			Widget = new Frame("Locations/CombineTools/Combine_Lamp/Combine_Lamp.scene");
		}
	}

	/// <summary>
	/// A dialog wrapper that adds typed access to five child widgets inside its scene. The children
	/// are resolved once, during construction.
	/// </summary>
	public class Confirmation : ParsedWidget
	{
		/// <summary>
		/// Readonly fields, so each wrapper is set once in the constructor and the same object is
		/// returned for the dialog's whole lifetime.
		/// </summary>
		public readonly Confirmation.BtnYes _BtnYes;
		public readonly Confirmation.BtnNo _BtnNo;
		public readonly Confirmation.BtnOk _BtnOk;
		public readonly Confirmation.Title _Title;
		public readonly Confirmation.Text _Text;
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public Confirmation()
		{
			// This has to be assigned before the lookups below, because each lookup indexes into
			// this Frame.
			Widget = new Frame("Shell/Confirmation.scene");
			// The id strings here repeat the values in Ids. The wrapper stores the reference
			// returned by the indexer, so changes made through it affect the dialog's own child.
			_BtnYes = new Confirmation.BtnYes(Widget["@BtnYes"]);
			_BtnNo = new Confirmation.BtnNo(Widget["@BtnNo"]);
			_BtnOk = new Confirmation.BtnOk(Widget["@BtnOk"]);
			_Title = new Confirmation.Title(Widget["@Title"]);
			_Text = new Confirmation.Text(Widget["@Text"]);
		}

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

		/// <summary>
		/// Wraps a child that the parent has already found. It casts to Button, so if the child
		/// with this id is not a Button, reading It throws InvalidCastException.
		/// </summary>
		public class BtnYes : ParsedWidget
		{
			public Button It { get { return (Button)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnYes(Widget widget)
			{
				Widget = widget;
			}

			/// <summary>
			/// RunAnimation is called on the child widget, so these state names (Normal, Focus,
			/// Press, Release, Disable) must be animations on the button itself, not on the dialog.
			/// </summary>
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

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Button)Widget;
			}
		}

		/// <summary>
		/// Has the same shape as BtnYes. The only difference is which child the Confirmation
		/// constructor passes in.
		/// </summary>
		public class BtnNo : ParsedWidget
		{
			public Button It { get { return (Button)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnNo(Widget widget)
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

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Button)Widget;
			}
		}

		public class BtnOk : ParsedWidget
		{
			public Button It { get { return (Button)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnOk(Widget widget)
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

			public Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Button)Widget;
			}
		}

		/// <summary>
		/// It casts to SimpleText, so the child passed in must be that type or reading It throws.
		/// No animations are exposed.
		/// </summary>
		public class Title : ParsedWidget
		{
			public SimpleText It { get { return (SimpleText)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public Title(Widget widget)
			{
				Widget = widget;
			}
		}

		/// <summary>
		/// Same shape as Title. Because the nested class is named Text, references inside
		/// Confirmation resolve to this class and not to any outer type with that name.
		/// </summary>
		public class Text : ParsedWidget
		{
			public SimpleText It { get { return (SimpleText)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public Text(Widget widget)
			{
				Widget = widget;
			}
		}

		/// <summary>
		/// Constants with the same values as the literals the constructor uses. The constructor
		/// does not read these constants, so if an id changes, both places must be edited to keep
		/// them equal.
		/// </summary>
		public static class Ids
		{
			public const string BtnYes = "@BtnYes";
			public const string BtnNo = "@BtnNo";
			public const string BtnOk = "@BtnOk";
			public const string Title = "@Title";
			public const string Text = "@Text";
		}
	}

	/// <summary>
	/// Loads its scene from Common and exposes only It and Visible, so any animation has to be
	/// started through It.
	/// </summary>
	public class FlightAnimations : ParsedWidget
	{
		public Frame It { get { return (Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		public FlightAnimations()
		{
			// This path is relative like the others, so it resolves the same way the Locations and
			// Shell scenes do.
			Widget = new Frame("Common/FlightAnimations.scene");
		}
	}
}
