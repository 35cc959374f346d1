/*
 * Gives typed access to a scene with an arrow, a window frame and six buttons, loaded from
 * Shell/Tutorial.scene. The constructor loads the scene, looks up eight children by their
 * @-prefixed names and wraps each one in a nested class. Every wrapper keeps its node in the
 * inherited Widget, casts it through It to Frame or Button, and forwards Visible. It starts named
 * scene animations through RunAnimation methods that return the cast widget for chaining. The
 * window wrapper has one method per animation name, and Ids lists the names that are looked up.
 */
using Lime;

namespace MM6.Scenes
{
	public class Tutorial : ParsedWidget
	{
		/// <summary>
		/// Read-only after the constructor; each field holds the child found under the name given
		/// in Ids.
		/// </summary>
		public readonly Arrow _Arrow;
		public readonly Win _Win;
		public readonly BtnFullTutorial _BtnFullTutorial;
		public readonly BtnFeaturesTutorial _BtnFeaturesTutorial;
		public readonly BtnNoTutorialDouble _BtnNoTutorialDouble;
		public readonly BtnNoTutorial _BtnNoTutorial;
		public readonly BtnFeaturesOnly _BtnFeaturesOnly;
		public readonly BtnSkip _BtnSkip;
		
		/// <summary>
		/// A direct cast, so a root that is not a Frame throws here and not when the scene loads.
		/// </summary>
		public Lime.Frame It {
			get { return ((Lime.Frame)Widget); }
		}
		
		/// <summary>
		/// Reads and writes the root widget's Visible flag; each child wrapper has its own Visible
		/// property for a single part.
		/// </summary>
		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public Tutorial ()
		{
			// The scene loads first because every wrapper below is built from a node looked up in
			// this root; the @ is part of each node name.
			Widget = new Lime.Frame("Shell/Tutorial.scene");
			_Arrow = new Arrow(Widget["@Arrow"]);
			_Win = new Win(Widget["@Win"]);
			_BtnFullTutorial = new BtnFullTutorial(Widget["@BtnFullTutorial"]);
			_BtnFeaturesTutorial = new BtnFeaturesTutorial(Widget["@BtnFeaturesTutorial"]);
			_BtnNoTutorialDouble = new BtnNoTutorialDouble(Widget["@BtnNoTutorialDouble"]);
			_BtnNoTutorial = new BtnNoTutorial(Widget["@BtnNoTutorial"]);
			_BtnFeaturesOnly = new BtnFeaturesOnly(Widget["@BtnFeaturesOnly"]);
			_BtnSkip = new BtnSkip(Widget["@BtnSkip"]);
		}
		
		/// <summary>
		/// Plays on the root frame only; the arrow, window and button animations are started
		/// through their own wrappers.
		/// </summary>
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return ((Lime.Frame)Widget);
		}
		
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return ((Lime.Frame)Widget);
		}
		
		/// <summary>
		/// Tutorial.Arrow
		/// </summary>
		public class Arrow : ParsedWidget
		{
			/// <summary>
			/// The arrow and the window are cast to Frame and the six buttons to Button; a node of
			/// another type makes the cast throw.
			/// </summary>
			public Lime.Frame It {
				get { return ((Lime.Frame)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			/// <summary>
			/// Receives a node that Tutorial's constructor already found; the wrapper loads nothing
			/// itself.
			/// </summary>
			public Arrow (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Show and Loop are separate animations; playing Loop after Show is left to the
			/// caller.
			/// </summary>
			public Lime.Frame RunAnimationShow()
			{
				Widget.RunAnimation("Show");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationLoop()
			{
				Widget.RunAnimation("Loop");
				return ((Lime.Frame)Widget);
			}
		}
		
		/// <summary>
		/// Tutorial.Win
		/// </summary>
		public class Win : ParsedWidget
		{
			/// <summary>
			/// Cast to Frame because every window method returns this frame for chaining.
			/// </summary>
			public Lime.Frame It {
				get { return ((Lime.Frame)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public Win (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Each method here starts one animation on the window frame by its exact name in the
			/// scene; renaming an animation in the scene means changing the matching string here
			/// too.
			/// </summary>
			public Lime.Frame RunAnimationWouldYouLikeHelp()
			{
				Widget.RunAnimation("WouldYouLikeHelp");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationInteractWithObjects()
			{
				Widget.RunAnimation("InteractWithObjects");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationClickToEnterMansion()
			{
				Widget.RunAnimation("ClickToEnterMansion");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationNewGoal()
			{
				Widget.RunAnimation("NewGoal");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// GetCloserLook and GetCloserLookToTable are two distinct animations; the longer one
			/// is not a variant chosen by an argument.
			/// </summary>
			public Lime.Frame RunAnimationGetCloserLook()
			{
				Widget.RunAnimation("GetCloserLook");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationGetCloserLookToTable()
			{
				Widget.RunAnimation("GetCloserLookToTable");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// Names that end in CU are separate animations from the plain ones, not options passed
			/// to them.
			/// </summary>
			public Lime.Frame RunAnimationInteractWithObjectsCU()
			{
				Widget.RunAnimation("InteractWithObjectsCU");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationTakeBookOnTable()
			{
				Widget.RunAnimation("TakeBookOnTable");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationRavenCoin()
			{
				Widget.RunAnimation("RavenCoin");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationUseItem()
			{
				Widget.RunAnimation("UseItem");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationRaven()
			{
				Widget.RunAnimation("Raven");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationHint()
			{
				Widget.RunAnimation("Hint");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationClover()
			{
				Widget.RunAnimation("Clover");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationCharTalk()
			{
				Widget.RunAnimation("CharTalk");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationEnvInteract()
			{
				Widget.RunAnimation("EnvInteract");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// UseItemCU01 to UseItemCU05 are five distinct animations; the caller chooses which
			/// one to play.
			/// </summary>
			public Lime.Frame RunAnimationUseItemCU01()
			{
				Widget.RunAnimation("UseItemCU01");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationUseItemCU02()
			{
				Widget.RunAnimation("UseItemCU02");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationUseItemCU03()
			{
				Widget.RunAnimation("UseItemCU03");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationUseItemCU04()
			{
				Widget.RunAnimation("UseItemCU04");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationUseItemCU05()
			{
				Widget.RunAnimation("UseItemCU05");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// EnterHO and HO are two separate names; running one does not run the other through
			/// this class.
			/// </summary>
			public Lime.Frame RunAnimationEnterHO()
			{
				Widget.RunAnimation("EnterHO");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationHO()
			{
				Widget.RunAnimation("HO");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// BlueItem and GreenItem are separate animations; the colour is part of the name, not
			/// a parameter.
			/// </summary>
			public Lime.Frame RunAnimationBlueItem()
			{
				Widget.RunAnimation("BlueItem");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationGreenItem()
			{
				Widget.RunAnimation("GreenItem");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationAromaLampHO()
			{
				Widget.RunAnimation("AromaLampHO");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationRavenRoom()
			{
				Widget.RunAnimation("RavenRoom");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// CombineStart, CombineOne and CombineTwo are independent calls; nothing here enforces
			/// an order between them.
			/// </summary>
			public Lime.Frame RunAnimationCombineStart()
			{
				Widget.RunAnimation("CombineStart");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationCombineOne()
			{
				Widget.RunAnimation("CombineOne");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationCombineTwo()
			{
				Widget.RunAnimation("CombineTwo");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// Solve, PuzzleInfo and PuzzleReset are also plain calls; this class keeps no puzzle
			/// state.
			/// </summary>
			public Lime.Frame RunAnimationSolve()
			{
				Widget.RunAnimation("Solve");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationPuzzleInfo()
			{
				Widget.RunAnimation("PuzzleInfo");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationPuzzleReset()
			{
				Widget.RunAnimation("PuzzleReset");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// Bisque, Map and Journal follow the same pattern: each passes one fixed name and
			/// returns the window frame.
			/// </summary>
			public Lime.Frame RunAnimationBisque()
			{
				Widget.RunAnimation("Bisque");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationMap()
			{
				Widget.RunAnimation("Map");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationJournal()
			{
				Widget.RunAnimation("Journal");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationIrvingSketchBook()
			{
				Widget.RunAnimation("IrvingSketchBook");
				return ((Lime.Frame)Widget);
			}
			
			/// <summary>
			/// The four InteractiveHO methods differ only in the number in the name they pass.
			/// </summary>
			public Lime.Frame RunAnimationInteractiveHO01()
			{
				Widget.RunAnimation("InteractiveHO01");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationInteractiveHO02()
			{
				Widget.RunAnimation("InteractiveHO02");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationInteractiveHO03()
			{
				Widget.RunAnimation("InteractiveHO03");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationInteractiveHO04()
			{
				Widget.RunAnimation("InteractiveHO04");
				return ((Lime.Frame)Widget);
			}
		}
		
		/// <summary>
		/// Tutorial.BtnFullTutorial
		/// </summary>
		public class BtnFullTutorial : ParsedWidget
		{
			/// <summary>
			/// Like BtnFeaturesTutorial and BtnNoTutorialDouble, this wrapper offers all five
			/// button animations, Disable included.
			/// </summary>
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnFullTutorial (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// Each call passes one animation name to RunAnimation and returns the same cast
			/// button; Visible is the only other state this wrapper touches.
			/// </summary>
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return ((Lime.Button)Widget);
			}
		}
		
		/// <summary>
		/// Tutorial.BtnFeaturesTutorial
		/// </summary>
		public class BtnFeaturesTutorial : ParsedWidget
		{
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnFeaturesTutorial (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return ((Lime.Button)Widget);
			}
		}
		
		/// <summary>
		/// Tutorial.BtnNoTutorialDouble
		/// </summary>
		public class BtnNoTutorialDouble : ParsedWidget
		{
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnNoTutorialDouble (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationDisable()
			{
				Widget.RunAnimation("Disable");
				return ((Lime.Button)Widget);
			}
		}
		
		/// <summary>
		/// Tutorial.BtnNoTutorial
		/// </summary>
		public class BtnNoTutorial : ParsedWidget
		{
			/// <summary>
			/// Unlike the three buttons above, this wrapper has no Disable method; BtnFeaturesOnly
			/// and BtnSkip are the same.
			/// </summary>
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnNoTutorial (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return ((Lime.Button)Widget);
			}
		}
		
		/// <summary>
		/// Tutorial.BtnFeaturesOnly
		/// </summary>
		public class BtnFeaturesOnly : ParsedWidget
		{
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnFeaturesOnly (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return ((Lime.Button)Widget);
			}
		}
		
		/// <summary>
		/// Tutorial.BtnSkip
		/// </summary>
		public class BtnSkip : ParsedWidget
		{
			/// <summary>
			/// Returns Lime.Button so a caller can reach button members directly; the cast throws
			/// for a node of another type.
			/// </summary>
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnSkip (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			public Lime.Button RunAnimationNormal()
			{
				Widget.RunAnimation("Normal");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return ((Lime.Button)Widget);
			}
			
			/// <summary>
			/// Press and Release are separate animations; running Release after Press is up to the
			/// caller.
			/// </summary>
			public Lime.Button RunAnimationPress()
			{
				Widget.RunAnimation("Press");
				return ((Lime.Button)Widget);
			}
			
			public Lime.Button RunAnimationRelease()
			{
				Widget.RunAnimation("Release");
				return ((Lime.Button)Widget);
			}
		}
		
		/// <summary>
		/// Must stay in step with the strings in the constructor, which repeats them instead of
		/// using these constants.
		/// </summary>
		public static class Ids
		{
			public const string Arrow = "@Arrow";
			public const string Win = "@Win";
			public const string BtnFullTutorial = "@BtnFullTutorial";
			public const string BtnFeaturesTutorial = "@BtnFeaturesTutorial";
			public const string BtnNoTutorialDouble = "@BtnNoTutorialDouble";
			public const string BtnNoTutorial = "@BtnNoTutorial";
			public const string BtnFeaturesOnly = "@BtnFeaturesOnly";
			public const string BtnSkip = "@BtnSkip";
		}
	}
}
