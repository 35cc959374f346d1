/*
 * Wraps the scene loaded from "Shell/Difficulty.scene" in typed accessors, so callers reach each
 * named node through a field instead of looking it up by string. The root constructor loads the
 * frame, then looks up each named child through the Widget indexer and passes the node to a small
 * nested wrapper class. Each wrapper stores the node in the inherited Widget property, exposes it
 * through It cast to the Lime type the scene node must have, forwards Visible straight to the
 * node, and offers RunAnimation methods that start a named animation and return the same node for
 * chaining. The four level buttons each build their own nested Check wrapper from a node found
 * under the button. The wrappers hold no state beyond node references, and the one ordering rule
 * is that Widget is assigned before any lookup through it.
 */
using Lime;

namespace MM6.Scenes
{
	/// <summary>
	/// Root wrapper for the whole scene; it owns one readonly wrapper per looked-up node, all
	/// created in the constructor, so a Difficulty instance is fully wired as soon as construction
	/// returns.
	/// </summary>
	public class Difficulty : ParsedWidget
	{
		/// <summary>
		/// Every field is readonly and set once in the constructor; each wrapper refers to the live
		/// scene node, so toggling Visible or running an animation through a field changes what the
		/// scene shows.
		/// </summary>
		public readonly Dialog _Dialog;
		public readonly BtnBack _BtnBack;
		public readonly BtnOk _BtnOk;
		public readonly Custom _Custom;
		public readonly BtnClose _BtnClose;
		public readonly Tutorial _Tutorial;
		public readonly Objectives _Objectives;
		public readonly ShowActiveTaskOnMap _ShowActiveTaskOnMap;
		public readonly ActiveItemsIndicated _ActiveItemsIndicated;
		public readonly ActiveAreasSparkle _ActiveAreasSparkle;
		public readonly HOPuzzlesSparkle _HOPuzzlesSparkle;
		public readonly CursorShowsActiveAreas _CursorShowsActiveAreas;
		public readonly Hint _Hint;
		public readonly TimeHint _TimeHint;
		public readonly BisquePuzzles _BisquePuzzles;
		public readonly SolvePuzzles _SolvePuzzles;
		public readonly TimeSolve _TimeSolve;
		public readonly TimeHintSlider _TimeHintSlider;
		public readonly TimeHintText _TimeHintText;
		public readonly TimeSolveSlider _TimeSolveSlider;
		public readonly TimeSolveText _TimeSolveText;
		public readonly TutorialCheck _TutorialCheck;
		public readonly ObjectivesCheck _ObjectivesCheck;
		public readonly ShowActiveTaskOnMapCheck _ShowActiveTaskOnMapCheck;
		public readonly ActiveItemsIndicatedCheck _ActiveItemsIndicatedCheck;
		public readonly ActiveAreasSparkleCheck _ActiveAreasSparkleCheck;
		public readonly HOPuzzlesSparkleCheck _HOPuzzlesSparkleCheck;
		public readonly CursorShowsActiveAreasCheck _CursorShowsActiveAreasCheck;
		public readonly HintCheck _HintCheck;
		public readonly BisquePuzzlesCheck _BisquePuzzlesCheck;
		public readonly SolvePuzzlesCheck _SolvePuzzlesCheck;
		/// <summary>
		/// The four level-button wrappers each build a nested Check during their own construction,
		/// so these fields reach two levels into the scene: button, then its Check child.
		/// </summary>
		public readonly BtnCasual _BtnCasual;
		public readonly BtnAdvanced _BtnAdvanced;
		public readonly BtnExpert _BtnExpert;
		public readonly BtnCustom _BtnCustom;
		
		/// <summary>
		/// Lookup strings passed unchanged to the Widget indexer; each must match the node's
		/// identifier in the scene exactly, so renaming a node in the scene means editing the
		/// matching constant here as well.
		/// </summary>
		public static class Ids
		{
			public const string Dialog = "@Dialog";
			public const string BtnBack = "@BtnBack";
			public const string BtnOk = "@BtnOk";
			public const string Custom = "@Custom";
			public const string BtnClose = "@BtnClose";
			public const string Tutorial = "@Tutorial";
			public const string Objectives = "@Objectives";
			public const string ShowActiveTaskOnMap = "@ShowActiveTaskOnMap";
			public const string ActiveItemsIndicated = "@ActiveItemsIndicated";
			public const string ActiveAreasSparkle = "@ActiveAreasSparkle";
			public const string HOPuzzlesSparkle = "@HOPuzzlesSparkle";
			public const string CursorShowsActiveAreas = "@CursorShowsActiveAreas";
			public const string Hint = "@Hint";
			public const string TimeHint = "@TimeHint";
			public const string BisquePuzzles = "@BisquePuzzles";
			public const string SolvePuzzles = "@SolvePuzzles";
			public const string TimeSolve = "@TimeSolve";
			public const string TimeHintSlider = "@TimeHintSlider";
			public const string TimeHintText = "@TimeHintText";
			public const string TimeSolveSlider = "@TimeSolveSlider";
			public const string TimeSolveText = "@TimeSolveText";
			public const string TutorialCheck = "@TutorialCheck";
			public const string ObjectivesCheck = "@ObjectivesCheck";
			public const string ShowActiveTaskOnMapCheck = "@ShowActiveTaskOnMapCheck";
			public const string ActiveItemsIndicatedCheck = "@ActiveItemsIndicatedCheck";
			public const string ActiveAreasSparkleCheck = "@ActiveAreasSparkleCheck";
			public const string HOPuzzlesSparkleCheck = "@HOPuzzlesSparkleCheck";
			public const string CursorShowsActiveAreasCheck = "@CursorShowsActiveAreasCheck";
			public const string HintCheck = "@HintCheck";
			public const string BisquePuzzlesCheck = "@BisquePuzzlesCheck";
			public const string SolvePuzzlesCheck = "@SolvePuzzlesCheck";
			/// <summary>
			/// These four constants start with '&gt;' while every other id here starts with '@';
			/// the strings are used exactly as written, so keep the leading character when editing
			/// them.
			/// </summary>
			public const string BtnCasual = ">BtnCasual";
			public const string BtnAdvanced = ">BtnAdvanced";
			public const string BtnExpert = ">BtnExpert";
			public const string BtnCustom = ">BtnCustom";
		}
		
		/// <summary>
		/// The cast runs on every read, not once; it holds here because the constructor always
		/// creates the root as a Lime.Frame.
		/// </summary>
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		
		/// <summary>
		/// Reads and writes go straight to the node with no cached copy, so the getter reports the
		/// node's current flag even if other code changed it.
		/// </summary>
		public bool Visible
		{
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		/// <summary>
		/// Widget must be assigned before any of the lookups below, because each one indexes into
		/// it; moving a lookup above that line would index a widget that has not yet been set.
		/// </summary>
		public Difficulty()
		{
			// The path string names the scene asset to load; every id in Ids is resolved against
			// the frame built from it, so ids and scene content must stay in step.
			Widget = new Lime.Frame("Shell/Difficulty.scene");
			// Each line finds one node by its id and hands it to a wrapper; the wrappers do not
			// depend on one another, so their order among themselves does not matter, only that
			// they follow the Widget assignment.
			_Dialog = new Dialog(Widget[Ids.Dialog]);
			_BtnBack = new BtnBack(Widget[Ids.BtnBack]);
			_BtnOk = new BtnOk(Widget[Ids.BtnOk]);
			_Custom = new Custom(Widget[Ids.Custom]);
			_BtnClose = new BtnClose(Widget[Ids.BtnClose]);
			_Tutorial = new Tutorial(Widget[Ids.Tutorial]);
			_Objectives = new Objectives(Widget[Ids.Objectives]);
			_ShowActiveTaskOnMap = new ShowActiveTaskOnMap(Widget[Ids.ShowActiveTaskOnMap]);
			_ActiveItemsIndicated = new ActiveItemsIndicated(Widget[Ids.ActiveItemsIndicated]);
			_ActiveAreasSparkle = new ActiveAreasSparkle(Widget[Ids.ActiveAreasSparkle]);
			_HOPuzzlesSparkle = new HOPuzzlesSparkle(Widget[Ids.HOPuzzlesSparkle]);
			_CursorShowsActiveAreas = new CursorShowsActiveAreas(Widget[Ids.CursorShowsActiveAreas]);
			_Hint = new Hint(Widget[Ids.Hint]);
			_TimeHint = new TimeHint(Widget[Ids.TimeHint]);
			_BisquePuzzles = new BisquePuzzles(Widget[Ids.BisquePuzzles]);
			_SolvePuzzles = new SolvePuzzles(Widget[Ids.SolvePuzzles]);
			_TimeSolve = new TimeSolve(Widget[Ids.TimeSolve]);
			// Slider and text nodes for the two timing settings; the slider wrappers cast to
			// Lime.Slider and the text wrappers to Lime.SimpleText when It is read, so the scene
			// nodes must be of those types.
			_TimeHintSlider = new TimeHintSlider(Widget[Ids.TimeHintSlider]);
			_TimeHintText = new TimeHintText(Widget[Ids.TimeHintText]);
			_TimeSolveSlider = new TimeSolveSlider(Widget[Ids.TimeSolveSlider]);
			_TimeSolveText = new TimeSolveText(Widget[Ids.TimeSolveText]);
			// Image nodes for the check marks beside the option buttons; their wrappers expose
			// only It and Visible, so showing or hiding a mark is done through Visible.
			_TutorialCheck = new TutorialCheck(Widget[Ids.TutorialCheck]);
			_ObjectivesCheck = new ObjectivesCheck(Widget[Ids.ObjectivesCheck]);
			_ShowActiveTaskOnMapCheck = new ShowActiveTaskOnMapCheck(Widget[Ids.ShowActiveTaskOnMapCheck]);
			_ActiveItemsIndicatedCheck = new ActiveItemsIndicatedCheck(Widget[Ids.ActiveItemsIndicatedCheck]);
			_ActiveAreasSparkleCheck = new ActiveAreasSparkleCheck(Widget[Ids.ActiveAreasSparkleCheck]);
			_HOPuzzlesSparkleCheck = new HOPuzzlesSparkleCheck(Widget[Ids.HOPuzzlesSparkleCheck]);
			_CursorShowsActiveAreasCheck = new CursorShowsActiveAreasCheck(Widget[Ids.CursorShowsActiveAreasCheck]);
			_HintCheck = new HintCheck(Widget[Ids.HintCheck]);
			_BisquePuzzlesCheck = new BisquePuzzlesCheck(Widget[Ids.BisquePuzzlesCheck]);
			_SolvePuzzlesCheck = new SolvePuzzlesCheck(Widget[Ids.SolvePuzzlesCheck]);
			// Each level-button constructor in turn looks up its own "@Check" child, so these four
			// lookups also require that child to exist under every level button.
			_BtnCasual = new BtnCasual(Widget[Ids.BtnCasual]);
			_BtnAdvanced = new BtnAdvanced(Widget[Ids.BtnAdvanced]);
			_BtnExpert = new BtnExpert(Widget[Ids.BtnExpert]);
			_BtnCustom = new BtnCustom(Widget[Ids.BtnCustom]);
		}
		
		/// <summary>
		/// Starts the "Show" animation on the root and returns the root frame, not the result of
		/// RunAnimation, so a caller can chain further calls on the frame right away.
		/// </summary>
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Lime.Frame)Widget;
		}
		
		/// <summary>
		/// Same shape as RunAnimationShow but with the "Hide" animation name; the name string must
		/// match an animation defined in the scene.
		/// </summary>
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}
		
		/// <summary>
		/// Wraps one level button that carries a Check child; it exposes the button through It and
		/// builds the Check wrapper from the button's own node.
		/// </summary>
		public class BtnCasual : ParsedWidget
		{
			/// <summary>
			/// Set once in the constructor from a lookup through this button's Widget rather than
			/// the scene root.
			/// </summary>
			public readonly Check _Check;
			
			public static class Ids
			{
				public const string Check = "@Check";
			}
			
			/// <summary>
			/// Casts to Lime.Button on every read; it works only while the node found under
			/// "&gt;BtnCasual" is a button.
			/// </summary>
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			/// <summary>
			/// Widget is assigned first because the Check lookup on the next line indexes into it;
			/// swapping these two lines would look up the child before the node is set.
			/// </summary>
			public BtnCasual(Lime.Widget widget)
			{
				Widget = widget;
				_Check = new Check(Widget[Ids.Check]);
			}
			
			/// <summary>
			/// Each RunAnimation method passes a fixed name ("Normal", "Focus", "Press", "Release",
			/// "Disable") to the node and returns the node cast to Lime.Button; the names must
			/// match animations defined on the button in the scene.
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
			
			/// <summary>
			/// "Disable" is one more named animation like the others; the wrapper keeps no flag, so
			/// nothing here records which of these animations was run last.
			/// </summary>
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
			
			/// <summary>
			/// Wraps the check frame inside the casual button; it offers only the "Off" and "On"
			/// animations and keeps no on/off flag, so the caller must track which state it last
			/// set.
			/// </summary>
			public class Check : ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				
				public bool Visible
				{
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				
				public Check(Lime.Widget widget)
				{
					Widget = widget;
				}
				
				/// <summary>
				/// Runs "Off" and returns the frame; calling it twice simply starts the same
				/// animation again, since no state is checked first.
				/// </summary>
				public Lime.Frame RunAnimationOff()
				{
					Widget.RunAnimation("Off");
					return (Lime.Frame)Widget;
				}
				
				/// <summary>
				/// Runs "On" and returns the frame, mirroring RunAnimationOff with the other
				/// animation name.
				/// </summary>
				public Lime.Frame RunAnimationOn()
				{
					Widget.RunAnimation("On");
					return (Lime.Frame)Widget;
				}
			}
		}
		
		/// <summary>
		/// Same layout and animation names as BtnCasual, but it is a separate class with its own
		/// nested Check type, so the Check types of different buttons are distinct types even
		/// though their members match.
		/// </summary>
		public class BtnAdvanced : ParsedWidget
		{
			public readonly Check _Check;
			
			public static class Ids
			{
				public const string Check = "@Check";
			}
			
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnAdvanced(Lime.Widget widget)
			{
				Widget = widget;
				// Looks up "@Check" through this button's node, so it finds the check under
				// ">BtnAdvanced", not the one under another level button.
				_Check = new Check(Widget[Ids.Check]);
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
			
			/// <summary>
			/// Off/On wrapper for the advanced button's check; like the others it only starts
			/// animations and stores no selection state.
			/// </summary>
			public class Check : ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				
				public bool Visible
				{
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				
				public Check(Lime.Widget widget)
				{
					Widget = widget;
				}
				
				public Lime.Frame RunAnimationOff()
				{
					Widget.RunAnimation("Off");
					return (Lime.Frame)Widget;
				}
				
				public Lime.Frame RunAnimationOn()
				{
					Widget.RunAnimation("On");
					return (Lime.Frame)Widget;
				}
			}
		}
		
		/// <summary>
		/// Expert level button: the same pattern of a Button node plus a nested Check found under
		/// it.
		/// </summary>
		public class BtnExpert : ParsedWidget
		{
			public readonly Check _Check;
			
			public static class Ids
			{
				public const string Check = "@Check";
			}
			
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnExpert(Lime.Widget widget)
			{
				Widget = widget;
				// The Check lookup depends on Widget having been assigned on the line above, as in
				// the other level buttons.
				_Check = new Check(Widget[Ids.Check]);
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
			
			/// <summary>
			/// Check frame of the expert button, driven only through the "Off" and "On" animations.
			/// </summary>
			public class Check : ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				
				public bool Visible
				{
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				
				public Check(Lime.Widget widget)
				{
					Widget = widget;
				}
				
				public Lime.Frame RunAnimationOff()
				{
					Widget.RunAnimation("Off");
					return (Lime.Frame)Widget;
				}
				
				public Lime.Frame RunAnimationOn()
				{
					Widget.RunAnimation("On");
					return (Lime.Frame)Widget;
				}
			}
		}
		
		/// <summary>
		/// Custom level button, built like the other three; which level is selected is not stored
		/// here, so callers show it by running On or Off on each button's Check.
		/// </summary>
		public class BtnCustom : ParsedWidget
		{
			public readonly Check _Check;
			
			public static class Ids
			{
				public const string Check = "@Check";
			}
			
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnCustom(Lime.Widget widget)
			{
				Widget = widget;
				// Finds this button's own "@Check" child; the lookup throws or fails the same way
				// as the others if the scene lacks that child.
				_Check = new Check(Widget[Ids.Check]);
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
			
			/// <summary>
			/// Check frame of the custom button, with the same two animations as its siblings.
			/// </summary>
			public class Check : ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				
				public bool Visible
				{
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				
				public Check(Lime.Widget widget)
				{
					Widget = widget;
				}
				
				public Lime.Frame RunAnimationOff()
				{
					Widget.RunAnimation("Off");
					return (Lime.Frame)Widget;
				}
				
				public Lime.Frame RunAnimationOn()
				{
					Widget.RunAnimation("On");
					return (Lime.Frame)Widget;
				}
			}
		}
		
		/// <summary>
		/// Wraps the dialog frame with two named animations, "Def" and "Custom"; it builds no
		/// wrappers for the dialog's children.
		/// </summary>
		public class Dialog : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public Dialog(Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Starts the "Def" animation and returns the frame for chaining.
			/// </summary>
			public Lime.Frame RunAnimationDef()
			{
				Widget.RunAnimation("Def");
				return (Lime.Frame)Widget;
			}
			
			public Lime.Frame RunAnimationCustom()
			{
				Widget.RunAnimation("Custom");
				return (Lime.Frame)Widget;
			}
		}
		
		/// <summary>
		/// Plain button wrapper with no child lookups; its constructor only stores the node.
		/// </summary>
		public class BtnBack : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnBack(Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// The five button animation names here match those of the level buttons, so the same
			/// state sequence can be driven on any of them.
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
		
		/// <summary>
		/// OK button wrapper, the same as BtnBack apart from the node it is built from.
		/// </summary>
		public class BtnOk : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnOk(Lime.Widget widget)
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
			
			/// <summary>
			/// Returns the node as Lime.Button after starting "Disable", like the other animation
			/// methods.
			/// </summary>
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return (Lime.Button)Widget;
			}
		}
		
		/// <summary>
		/// Frame wrapper with no animation methods; callers can only reach the node through It or
		/// toggle Visible.
		/// </summary>
		public class Custom : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public Custom(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Close button wrapper with four animations; unlike the other buttons in this scene it has
		/// no RunAnimationDisable, so calling that name needs Widget.RunAnimation directly.
		/// </summary>
		public class BtnClose : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnClose(Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Same animation names as the other buttons, each returning the node cast to
			/// Lime.Button.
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
		}
		
		/// <summary>
		/// Option button wrapper; its check mark is a separate Image node wrapped by TutorialCheck,
		/// not a child of this button, so each one's visibility is set on its own.
		/// </summary>
		public class Tutorial : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public Tutorial(Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Button state animations for the option, identical in form to the other option
			/// buttons.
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
		
		/// <summary>
		/// Option button whose check mark is the separate ObjectivesCheck image node.
		/// </summary>
		public class Objectives : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public Objectives(Lime.Widget widget)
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
		
		/// <summary>
		/// Option button paired with the separate ShowActiveTaskOnMapCheck image.
		/// </summary>
		public class ShowActiveTaskOnMap : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ShowActiveTaskOnMap(Lime.Widget widget)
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
		
		/// <summary>
		/// Option button paired with ActiveItemsIndicatedCheck.
		/// </summary>
		public class ActiveItemsIndicated : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ActiveItemsIndicated(Lime.Widget widget)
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
		
		/// <summary>
		/// Option button paired with ActiveAreasSparkleCheck.
		/// </summary>
		public class ActiveAreasSparkle : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ActiveAreasSparkle(Lime.Widget widget)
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
		
		/// <summary>
		/// Option button paired with HOPuzzlesSparkleCheck; the name is used as it stands in the
		/// scene.
		/// </summary>
		public class HOPuzzlesSparkle : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public HOPuzzlesSparkle(Lime.Widget widget)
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
		
		/// <summary>
		/// Option button paired with CursorShowsActiveAreasCheck.
		/// </summary>
		public class CursorShowsActiveAreas : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public CursorShowsActiveAreas(Lime.Widget widget)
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
		
		/// <summary>
		/// Option button paired with HintCheck and, within the scene, with the TimeHint frame and
		/// the hint slider and text.
		/// </summary>
		public class Hint : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public Hint(Lime.Widget widget)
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
		
		/// <summary>
		/// Frame wrapper with no animations, exposing only It and Visible; the hint slider and text
		/// are looked up from the root, not from this frame.
		/// </summary>
		public class TimeHint : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public TimeHint(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Option button paired with BisquePuzzlesCheck; the name is used as it stands.
		/// </summary>
		public class BisquePuzzles : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BisquePuzzles(Lime.Widget widget)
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
		
		/// <summary>
		/// Option button paired with SolvePuzzlesCheck and with the TimeSolve frame and the solve
		/// slider and text.
		/// </summary>
		public class SolvePuzzles : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public SolvePuzzles(Lime.Widget widget)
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
		
		/// <summary>
		/// Frame wrapper for the solve-time group, with only It and Visible, like TimeHint.
		/// </summary>
		public class TimeSolve : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public TimeSolve(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Wraps the hint-time slider; It casts to Lime.Slider on every read, so reading or setting
		/// the slider value goes through that cast.
		/// </summary>
		public class TimeHintSlider : ParsedWidget
		{
			public Lime.Slider It { get { return (Lime.Slider)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public TimeHintSlider(Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Starts the "NormalMin" animation and returns the slider; the wrapper does not set
			/// any slider value itself.
			/// </summary>
			public Lime.Slider RunAnimationNormalMin()
			{
				Widget.RunAnimation("NormalMin");
				return (Lime.Slider)Widget;
			}
			
			/// <summary>
			/// Starts "NormalMax" and returns the slider; any link between these animations and the
			/// slider value is left to the scene and the caller.
			/// </summary>
			public Lime.Slider RunAnimationNormalMax()
			{
				Widget.RunAnimation("NormalMax");
				return (Lime.Slider)Widget;
			}
		}
		
		/// <summary>
		/// Wraps the text node beside the hint slider; It casts to Lime.SimpleText, so the shown
		/// text is changed through the returned node.
		/// </summary>
		public class TimeHintText : ParsedWidget
		{
			public Lime.SimpleText It { get { return (Lime.SimpleText)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public TimeHintText(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Solve-time slider wrapper, the same as TimeHintSlider apart from its node.
		/// </summary>
		public class TimeSolveSlider : ParsedWidget
		{
			public Lime.Slider It { get { return (Lime.Slider)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public TimeSolveSlider(Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Same "NormalMin" and "NormalMax" animation names as the hint slider, each returning
			/// the node as Lime.Slider.
			/// </summary>
			public Lime.Slider RunAnimationNormalMin()
			{
				Widget.RunAnimation("NormalMin");
				return (Lime.Slider)Widget;
			}
			
			public Lime.Slider RunAnimationNormalMax()
			{
				Widget.RunAnimation("NormalMax");
				return (Lime.Slider)Widget;
			}
		}
		
		/// <summary>
		/// Text node beside the solve slider; it has no animations, only It and Visible.
		/// </summary>
		public class TimeSolveText : ParsedWidget
		{
			public Lime.SimpleText It { get { return (Lime.SimpleText)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public TimeSolveText(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Wraps a check-mark image; It casts to Lime.Image, and showing or hiding the mark is done
		/// through Visible.
		/// </summary>
		public class TutorialCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public TutorialCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image for the objectives option, used the same way as TutorialCheck.
		/// </summary>
		public class ObjectivesCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ObjectivesCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image for the map option; the constructor only stores the node.
		/// </summary>
		public class ShowActiveTaskOnMapCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ShowActiveTaskOnMapCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image beside ActiveItemsIndicated.
		/// </summary>
		public class ActiveItemsIndicatedCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ActiveItemsIndicatedCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image beside ActiveAreasSparkle.
		/// </summary>
		public class ActiveAreasSparkleCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ActiveAreasSparkleCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image beside HOPuzzlesSparkle.
		/// </summary>
		public class HOPuzzlesSparkleCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public HOPuzzlesSparkleCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image beside CursorShowsActiveAreas.
		/// </summary>
		public class CursorShowsActiveAreasCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public CursorShowsActiveAreasCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image beside the Hint option; its visibility is independent of the TimeHint
		/// frame.
		/// </summary>
		public class HintCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public HintCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image beside BisquePuzzles.
		/// </summary>
		public class BisquePuzzlesCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BisquePuzzlesCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Check-mark image beside SolvePuzzles; like every wrapper here it holds only the node
		/// reference, so its It cast fails with InvalidCastException if the scene node is not a
		/// Lime.Image.
		/// </summary>
		public class SolvePuzzlesCheck : ParsedWidget
		{
			public Lime.Image It { get { return (Lime.Image)Widget; } }
			
			public bool Visible
			{
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public SolvePuzzlesCheck(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
	}
}
