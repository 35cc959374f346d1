/*
 * Wraps the node tree of the game screen scene in nested typed accessors, one class per named
 * node, so game code can reach a node, cast it to its Lime type and start one of its named
 * animations without string lookups at the call site. The GameScreen constructor creates the root
 * Lime.Frame from a scene path and then builds the whole wrapper tree at once. Each wrapper
 * constructor stores the widget it is handed and, if it has children, looks each one up through
 * its own Widget indexer and wraps it the same way. Every wrapper offers It, a cast of the stored
 * widget; Visible, a pass-through to Widget.Visible; and RunAnimation methods that start one named
 * animation and return the widget. The wrappers keep no state beyond the widget reference, so the
 * caller must track which animation ran last and which transition is allowed next.
 */
namespace MM6.Scenes
{
	/// <summary>
	/// Root of the wrapper tree. It is the only wrapper with no widget parameter: it creates its
	/// own Lime.Frame, so each new GameScreen gets its own frame and its own full set of child
	/// wrappers. Nothing is shared between two instances.
	/// </summary>
	public class GameScreen : ParsedWidget
	{
		/// <summary>
		/// The ten child wrappers are readonly and set once, in the constructor. Each keeps the
		/// exact node found at construction time. If the node tree later replaces one of those
		/// nodes, the wrapper still points at the old one until a new GameScreen is built.
		/// </summary>
		public readonly AutoPlayIndicator _AutoPlayIndicator;
		public readonly Cursors _Cursors;
		public readonly Tutorials _Tutorials;
		public readonly OverHUDLayer _OverHUDLayer;
		public readonly FlightAnimations _FlightAnimations;
		public readonly Locations _Locations;
		public readonly LocationSign _LocationSign;
		public readonly Monologue _Monologue;
		public readonly BBT _BBT;
		public readonly HUD _HUD;
		
		/// <summary>
		/// The cast runs on every read, not once at construction, so a type mismatch would only
		/// appear, as an InvalidCastException, when It or a RunAnimation method is used. For the
		/// root, the constructor assigns a Lime.Frame, so this cast matches the object it was built
		/// with.
		/// </summary>
		public Lime.Frame It {
			get { return (Lime.Frame)Widget; }
		}
		/// <summary>
		/// Reads and writes go straight to Widget.Visible with no cached copy. Whatever value other
		/// code last set on the node is what this property returns, and setting it here is seen by
		/// every other holder of that node.
		/// </summary>
		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		/// <summary>
		/// Widget must be assigned before anything else, because every lookup that follows goes
		/// through its indexer. The six '@' ids are wrapped in classes that look up nothing
		/// further. The four '&gt;' ids go to classes that look up their own children. That split
		/// holds for every id in this tree. Each child constructor finishes its whole subtree
		/// before the next line runs. So LocationSign's text and bar are found before Monologue is
		/// touched, and the HUD subtree, the largest, is built last.
		/// </summary>
		public GameScreen()
		{
			// The root frame is created from this scene path each time a GameScreen is
			// constructed. Two GameScreen objects therefore hold two separate frames, and
			// animations or visibility set on one do not reach the other.
			Widget = new Lime.Frame("Shell/GameScreen.scene");
			_AutoPlayIndicator = new AutoPlayIndicator(Widget["@AutoPlayIndicator"]);
			_Cursors = new Cursors(Widget["@Cursors"]);
			_Tutorials = new Tutorials(Widget["@Tutorials"]);
			_OverHUDLayer = new OverHUDLayer(Widget["@OverHUDLayer"]);
			_FlightAnimations = new FlightAnimations(Widget["@FlightAnimations"]);
			_Locations = new Locations(Widget["@Locations"]);
			_LocationSign = new LocationSign(Widget[">LocationSign"]);
			_Monologue = new Monologue(Widget[">Monologue"]);
			_BBT = new BBT(Widget[">BBT"]);
			_HUD = new HUD(Widget[">HUD"]);
		}
		/// <summary>
		/// Starts 'Hide' on the root frame and returns that same frame typed as Lime.Frame.
		/// RunAnimation is called before the cast, so the animation has already been started even
		/// if the cast were to fail. Every RunAnimation method in this tree follows the same order.
		/// </summary>
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}
		/// <summary>
		/// 'Hidden' is a separate animation name from 'Hide'. Nothing here links the two or checks
		/// their order, so choosing between them and sequencing them is left to the caller.
		/// </summary>
		public Lime.Frame RunAnimationHidden()
		{
			Widget.RunAnimation("Hidden");
			return (Lime.Frame)Widget;
		}
		/// <summary>
		/// Starts 'Show' on the root frame only. The HUD, Monologue and other children have their
		/// own Show animations, which this method does not start.
		/// </summary>
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			return (Lime.Frame)Widget;
		}

		/// <summary>
		/// Wraps the '&gt;LocationSign' node that GameScreen hands in. It holds a SimpleText child
		/// and a NineGrid child, and adds Focus and UnFocus animations on its own frame.
		/// </summary>
		public class LocationSign : ParsedWidget
		{
			public readonly Text _Text;
			public readonly Bar _Bar;
			
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			public LocationSign(Lime.Widget widget)
			{
				Widget = widget;
				_Text = new Text(Widget["@Text"]);
				_Bar = new Bar(Widget["@Bar"]);
			}
			/// <summary>
			/// Starts 'Focus' on the sign frame. The matching 'UnFocus' below is spelled with a
			/// capital F. The RavenRing wrappers pass 'Unfocus' with a lowercase f, so the two call
			/// sites send different strings to RunAnimation.
			/// </summary>
			public Lime.Frame RunAnimationFocus()
			{
				Widget.RunAnimation("Focus");
				return (Lime.Frame)Widget;
			}
			public Lime.Frame RunAnimationUnFocus()
			{
				Widget.RunAnimation("UnFocus");
				return (Lime.Frame)Widget;
			}
			/// <summary>
			/// Casts to Lime.SimpleText. Monologue.Text and the goal-bar and slot Text classes cast
			/// to Lime.RichText instead. All of them are named Text but are distinct nested types,
			/// so a reference to one cannot be used as another.
			/// </summary>
			public class Text : ParsedWidget
			{
				public Lime.SimpleText It {
					get { return (Lime.SimpleText)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public Text(Lime.Widget widget)
				{
					Widget = widget;
				}
			}
			public class Bar : ParsedWidget
			{
				public Lime.NineGrid It {
					get { return (Lime.NineGrid)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public Bar(Lime.Widget widget)
				{
					Widget = widget;
				}
			}
			/// <summary>
			/// Repeats, as constants, the exact strings the constructor passes to the indexer. The
			/// constructor uses its own literals rather than these constants, so renaming a node in
			/// the scene means updating both.
			/// </summary>
			public static class Ids
			{
				public const string Text = "@Text";
				public const string Bar = "@Bar";
			}
		}
		/// <summary>
		/// Wraps the '&gt;Monologue' frame with three children: Content, a frame with Idle, Hidden,
		/// Show and Hide animations; Text, a RichText; and SpeechTab, which offers 'NPC' and
		/// 'Player' animations.
		/// </summary>
		public class Monologue : ParsedWidget
		{
			public readonly Content _Content;
			public readonly Text _Text;
			public readonly SpeechTab _SpeechTab;
			
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			/// <summary>
			/// Looks up its three '@' children in field order under the Monologue node. All three
			/// are leaf wrappers that do no further lookups.
			/// </summary>
			public Monologue(Lime.Widget widget)
			{
				Widget = widget;
				_Content = new Content(Widget["@Content"]);
				_Text = new Text(Widget["@Text"]);
				_SpeechTab = new SpeechTab(Widget["@SpeechTab"]);
			}
			/// <summary>
			/// Runs 'Show' only on the Monologue frame. Content has a 'Show' of the same name on
			/// its own node, which this method does not call, so a caller wanting both must call
			/// both.
			/// </summary>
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
			/// <summary>
			/// Leaf frame with four animations of its own. Its Show and Hide are independent of
			/// Monologue's, and its Hidden pairs with Hide the same way the root's does.
			/// </summary>
			public class Content : ParsedWidget
			{
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public Content(Lime.Widget widget)
				{
					Widget = widget;
				}
				/// <summary>
				/// Starts 'Idle' on the content frame. Like every method here, it does not check
				/// whether another animation on this node is already running.
				/// </summary>
				public Lime.Frame RunAnimationIdle()
				{
					Widget.RunAnimation("Idle");
					return (Lime.Frame)Widget;
				}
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
				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}
			public class Text : ParsedWidget
			{
				/// <summary>
				/// Casts to Lime.RichText. Text is set by callers through It, because the wrapper
				/// has no text member of its own.
				/// </summary>
				public Lime.RichText It {
					get { return (Lime.RichText)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public Text(Lime.Widget widget)
				{
					Widget = widget;
				}
			}
			/// <summary>
			/// Has only two animations, 'NPC' and 'Player', and no show or hide of its own. Apart
			/// from those two calls, Visible is the only switch this wrapper offers.
			/// </summary>
			public class SpeechTab : ParsedWidget
			{
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public SpeechTab(Lime.Widget widget)
				{
					Widget = widget;
				}
				/// <summary>
				/// Starts 'NPC'; 'Player' below is the other choice. The wrapper records neither,
				/// so it cannot report which one was started last.
				/// </summary>
				public Lime.Frame RunAnimationNPC()
				{
					Widget.RunAnimation("NPC");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationPlayer()
				{
					Widget.RunAnimation("Player");
					return (Lime.Frame)Widget;
				}
			}
			public static class Ids
			{
				public const string Content = "@Content";
				public const string Text = "@Text";
				public const string SpeechTab = "@SpeechTab";
			}
		}
		/// <summary>
		/// Wraps the '&gt;BBT' frame. Its single child, '&gt;Origin', is itself a composite holding
		/// a RichText and a Back frame.
		/// </summary>
		public class BBT : ParsedWidget
		{
			public readonly Origin _Origin;
			
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			/// <summary>
			/// Looks up only '&gt;Origin'. That child's Text and Back are found by Origin's own
			/// constructor under the Origin node, not under BBT.
			/// </summary>
			public BBT(Lime.Widget widget)
			{
				Widget = widget;
				_Origin = new Origin(Widget[">Origin"]);
			}
			/// <summary>
			/// Holds a RichText and a Back frame and adds Show and Hide on its own frame. Those are
			/// separate from the root BBT frame, which has no animations in this wrapper.
			/// </summary>
			public class Origin : ParsedWidget
			{
				public readonly Text _Text;
				public readonly Back _Back;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public Origin(Lime.Widget widget)
				{
					Widget = widget;
					_Text = new Text(Widget["@Text"]);
					_Back = new Back(Widget["@Back"]);
				}
				/// <summary>
				/// Starts 'Show' on the Origin frame only, not on BBT or on the Back child.
				/// </summary>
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
				/// <summary>
				/// Another Text class, distinct from the others with the same name. It casts to
				/// Lime.RichText and is reached as BBT._Origin._Text.
				/// </summary>
				public class Text : ParsedWidget
				{
					public Lime.RichText It {
						get { return (Lime.RichText)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public Text(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				/// <summary>
				/// Like Monologue.SpeechTab, it offers a choice between two named animations, here
				/// 'BBT' and 'Player'. Each call only starts its animation and records nothing.
				/// </summary>
				public class Back : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public Back(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationBBT()
					{
						Widget.RunAnimation("BBT");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationPlayer()
					{
						Widget.RunAnimation("Player");
						return (Lime.Frame)Widget;
					}
				}
				public static class Ids
				{
					public const string Text = "@Text";
					public const string Back = "@Back";
				}
			}
			public static class Ids
			{
				public const string Origin = ">Origin";
			}
		}
		public class HUD : ParsedWidget
		{
			public readonly BtnSkip _BtnSkip;
			public readonly BtnMenu _BtnMenu;
			public readonly CoinMeter _CoinMeter;
			public readonly HintControl _HintControl;
			public readonly JournalControl _JournalControl;
			public readonly CompassRing _CompassRing;
			public readonly CloversControl _CloversControl;
			public readonly LockRing _LockRing;
			public readonly Bar _Bar;
			public readonly RavenRing _RavenRing;
			public readonly NewGoalBar _NewGoalBar;
			public readonly GoalsRing _GoalsRing;
			public readonly CurrentGoalBar _CurrentGoalBar;
			
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			/// <summary>
			/// Children are built in field order. Each composite builds its own children before
			/// returning, so the CoinMeter subtree is complete before HintControl's lookups start,
			/// and so on down to CurrentGoalBar.
			/// </summary>
			public HUD(Lime.Widget widget)
			{
				Widget = widget;
				_BtnSkip = new BtnSkip(Widget["@BtnSkip"]);
				_BtnMenu = new BtnMenu(Widget["@BtnMenu"]);
				_CoinMeter = new CoinMeter(Widget[">CoinMeter"]);
				_HintControl = new HintControl(Widget[">HintControl"]);
				_JournalControl = new JournalControl(Widget[">JournalControl"]);
				_CompassRing = new CompassRing(Widget[">CompassRing"]);
				_CloversControl = new CloversControl(Widget[">CloversControl"]);
				_LockRing = new LockRing(Widget[">LockRing"]);
				_Bar = new Bar(Widget[">Bar"]);
				_RavenRing = new RavenRing(Widget[">RavenRing"]);
				_NewGoalBar = new NewGoalBar(Widget[">NewGoalBar"]);
				_GoalsRing = new GoalsRing(Widget[">GoalsRing"]);
				_CurrentGoalBar = new CurrentGoalBar(Widget[">CurrentGoalBar"]);
			}
			/// <summary>
			/// Only Hide and Show exist at this level. The rings and bars below have their own show
			/// and hide animations, and this method starts only the HUD frame's.
			/// </summary>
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

			/// <summary>
			/// Wraps '&gt;CoinMeter': an animated frame, a button and a RichText counter. The frame
			/// has seven animations of its own: Def, Show, Shown, SpendSomeCoins, Hide, Hidden and
			/// HideFast. Which of these may follow which is not encoded here.
			/// </summary>
			public class CoinMeter : ParsedWidget
			{
				public readonly CoinMeterAni _CoinMeterAni;
				public readonly BtnCoinMeter _BtnCoinMeter;
				public readonly Collected _Collected;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				/// <summary>
				/// Looks up three '@' leaves under the CoinMeter node. None of them looks up
				/// anything further.
				/// </summary>
				public CoinMeter(Lime.Widget widget)
				{
					Widget = widget;
					_CoinMeterAni = new CoinMeterAni(Widget["@CoinMeterAni"]);
					_BtnCoinMeter = new BtnCoinMeter(Widget["@BtnCoinMeter"]);
					_Collected = new Collected(Widget["@Collected"]);
				}
				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationShow()
				{
					Widget.RunAnimation("Show");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationShown()
				{
					Widget.RunAnimation("Shown");
					return (Lime.Frame)Widget;
				}
				/// <summary>
				/// 'SpendSomeCoins' runs on the CoinMeter frame, while CoinMeterAni has its own
				/// 'Spend'. They are separate calls on separate nodes, and neither starts the
				/// other.
				/// </summary>
				public Lime.Frame RunAnimationSpendSomeCoins()
				{
					Widget.RunAnimation("SpendSomeCoins");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationHidden()
				{
					Widget.RunAnimation("Hidden");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationHideFast()
				{
					Widget.RunAnimation("HideFast");
					return (Lime.Frame)Widget;
				}
				/// <summary>
				/// Leaf frame with Start, Spend and ChangeValueHere. Every name is passed to
				/// RunAnimation as written. None of these methods sets any text; a displayed count
				/// has to be written through Collected.It.
				/// </summary>
				public class CoinMeterAni : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public CoinMeterAni(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationStart()
					{
						Widget.RunAnimation("Start");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationSpend()
					{
						Widget.RunAnimation("Spend");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationChangeValueHere()
					{
						Widget.RunAnimation("ChangeValueHere");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Exposes no animation methods, unlike most button wrappers in this tree. Callers
				/// reach the button only through It and Visible.
				/// </summary>
				public class BtnCoinMeter : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnCoinMeter(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				/// <summary>
				/// RichText counter for the coin meter. Its content is changed only through It,
				/// since the wrapper has no text member.
				/// </summary>
				public class Collected : ParsedWidget
				{
					public Lime.RichText It {
						get { return (Lime.RichText)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public Collected(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				public static class Ids
				{
					public const string CoinMeterAni = "@CoinMeterAni";
					public const string BtnCoinMeter = "@BtnCoinMeter";
					public const string Collected = "@Collected";
				}
			}
			/// <summary>
			/// Wraps '&gt;HintControl' with seven children: three buttons, two fill groups and two
			/// lantern composites. The frame itself has three animations: Hint, ShowPuzzle and
			/// ShowHint.
			/// </summary>
			public class HintControl : ParsedWidget
			{
				public readonly BtnSolve _BtnSolve;
				public readonly BtnHint _BtnHint;
				public readonly BtnBisque _BtnBisque;
				public readonly SolveFillGroup _SolveFillGroup;
				public readonly HintFillGroup _HintFillGroup;
				public readonly PuzzleLantern _PuzzleLantern;
				public readonly Lantern _Lantern;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				/// <summary>
				/// The five '@' children are leaves. '&gt;PuzzleLantern' then looks up its fill
				/// animation, and '&gt;Lantern' looks up a scanner, a fill animation and a
				/// container, each under its own node.
				/// </summary>
				public HintControl(Lime.Widget widget)
				{
					Widget = widget;
					_BtnSolve = new BtnSolve(Widget["@BtnSolve"]);
					_BtnHint = new BtnHint(Widget["@BtnHint"]);
					_BtnBisque = new BtnBisque(Widget["@BtnBisque"]);
					_SolveFillGroup = new SolveFillGroup(Widget["@SolveFillGroup"]);
					_HintFillGroup = new HintFillGroup(Widget["@HintFillGroup"]);
					_PuzzleLantern = new PuzzleLantern(Widget[">PuzzleLantern"]);
					_Lantern = new Lantern(Widget[">Lantern"]);
				}
				public Lime.Frame RunAnimationHint()
				{
					Widget.RunAnimation("Hint");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationShowPuzzle()
				{
					Widget.RunAnimation("ShowPuzzle");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationShowHint()
				{
					Widget.RunAnimation("ShowHint");
					return (Lime.Frame)Widget;
				}
				/// <summary>
				/// The frame has six animations: Idle, Show, and a charged/use pair each for bisque
				/// and solve. The SolveFillAni child has its own Fill, so filling and charging are
				/// separate calls on separate nodes.
				/// </summary>
				public class PuzzleLantern : ParsedWidget
				{
					public readonly SolveFillAni _SolveFillAni;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public PuzzleLantern(Lime.Widget widget)
					{
						Widget = widget;
						_SolveFillAni = new SolveFillAni(Widget["@SolveFillAni"]);
					}
					public Lime.Frame RunAnimationIdle()
					{
						Widget.RunAnimation("Idle");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationShow()
					{
						Widget.RunAnimation("Show");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationBisqueCharged()
					{
						Widget.RunAnimation("BisqueCharged");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationUseBisque()
					{
						Widget.RunAnimation("UseBisque");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationSolveCharged()
					{
						Widget.RunAnimation("SolveCharged");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationUseSolve()
					{
						Widget.RunAnimation("UseSolve");
						return (Lime.Frame)Widget;
					}
					/// <summary>
					/// Leaf frame with one 'Fill' animation. It is distinct from
					/// SolveFillGroup.Fill, which sits on a different node under HintControl.
					/// </summary>
					public class SolveFillAni : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public SolveFillAni(Lime.Widget widget)
						{
							Widget = widget;
						}
						public Lime.Frame RunAnimationFill()
						{
							Widget.RunAnimation("Fill");
							return (Lime.Frame)Widget;
						}
					}
					public static class Ids
					{
						public const string SolveFillAni = "@SolveFillAni";
					}
				}
				/// <summary>
				/// The frame has three animations, HintReady, Ready and UseHint, plus three
				/// children. HintFillAni also has a 'Ready' animation; the two 'Ready' calls start
				/// animations on different nodes.
				/// </summary>
				public class Lantern : ParsedWidget
				{
					public readonly Scanner _Scanner;
					public readonly HintFillAni _HintFillAni;
					public readonly Container _Container;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public Lantern(Lime.Widget widget)
					{
						Widget = widget;
						_Scanner = new Scanner(Widget["@Scanner"]);
						_HintFillAni = new HintFillAni(Widget["@HintFillAni"]);
						_Container = new Container(Widget["@Container"]);
					}
					public Lime.Frame RunAnimationHintReady()
					{
						Widget.RunAnimation("HintReady");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationReady()
					{
						Widget.RunAnimation("Ready");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationUseHint()
					{
						Widget.RunAnimation("UseHint");
						return (Lime.Frame)Widget;
					}
					/// <summary>
					/// Adds 'Stop' to Show and Hide. Each is only started here, and nothing checks
					/// which one is currently running.
					/// </summary>
					public class Scanner : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public Scanner(Lime.Widget widget)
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
						public Lime.Frame RunAnimationStop()
						{
							Widget.RunAnimation("Stop");
							return (Lime.Frame)Widget;
						}
					}
					/// <summary>
					/// Leaf frame with Empty, Fill and Ready. Any order between them is left to the
					/// caller, since the wrapper keeps no fill level.
					/// </summary>
					public class HintFillAni : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public HintFillAni(Lime.Widget widget)
						{
							Widget = widget;
						}
						public Lime.Frame RunAnimationEmpty()
						{
							Widget.RunAnimation("Empty");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationFill()
						{
							Widget.RunAnimation("Fill");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationReady()
						{
							Widget.RunAnimation("Ready");
							return (Lime.Frame)Widget;
						}
					}
					public class Container : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public Container(Lime.Widget widget)
						{
							Widget = widget;
						}
					}
					public static class Ids
					{
						public const string Scanner = "@Scanner";
						public const string HintFillAni = "@HintFillAni";
						public const string Container = "@Container";
					}
				}
				/// <summary>
				/// The RunAnimation methods of button wrappers return Lime.Button instead of
				/// Lime.Frame, so button members can be used on the result directly. BtnSolve,
				/// BtnHint and BtnBisque each have five animations: Normal, Focus, Press, Release
				/// and Disable.
				/// </summary>
				public class BtnSolve : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnSolve(Lime.Widget widget)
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
					/// Only starts the 'Disable' animation. This method touches no other property
					/// of the button.
					/// </summary>
					public Lime.Button RunAnimationDisable()
					{
						Widget.RunAnimation("Disable");
						return (Lime.Button)Widget;
					}
				}
				public class BtnHint : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnHint(Lime.Widget widget)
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
				/// Third hint-area button, with the same five-animation set. Like its siblings, it
				/// is a leaf looked up directly under HintControl.
				/// </summary>
				public class BtnBisque : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnBisque(Lime.Widget widget)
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
				/// Fill/Filled pair on its own node. HintFillGroup below uses the same two names on
				/// a different node.
				/// </summary>
				public class SolveFillGroup : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public SolveFillGroup(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationFill()
					{
						Widget.RunAnimation("Fill");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationFilled()
					{
						Widget.RunAnimation("Filled");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Same two names as SolveFillGroup, kept as a separate type. A call here starts
				/// nothing on the solve group.
				/// </summary>
				public class HintFillGroup : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public HintFillGroup(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationFill()
					{
						Widget.RunAnimation("Fill");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationFilled()
					{
						Widget.RunAnimation("Filled");
						return (Lime.Frame)Widget;
					}
				}
				public static class Ids
				{
					public const string BtnSolve = "@BtnSolve";
					public const string BtnHint = "@BtnHint";
					public const string BtnBisque = "@BtnBisque";
					public const string SolveFillGroup = "@SolveFillGroup";
					public const string HintFillGroup = "@HintFillGroup";
					public const string PuzzleLantern = ">PuzzleLantern";
					public const string Lantern = ">Lantern";
				}
			}
			/// <summary>
			/// Wraps '&gt;JournalControl': a JournalGroup frame and two buttons. Each button has
			/// four animations and, unlike the hint buttons, no Disable.
			/// </summary>
			public class JournalControl : ParsedWidget
			{
				public readonly JournalGroup _JournalGroup;
				public readonly BtnJournalOpened _BtnJournalOpened;
				public readonly BtnJournalClosed _BtnJournalClosed;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				/// <summary>
				/// Looks up three '@' leaves under the journal node, in field order.
				/// </summary>
				public JournalControl(Lime.Widget widget)
				{
					Widget = widget;
					_JournalGroup = new JournalGroup(Widget["@JournalGroup"]);
					_BtnJournalOpened = new BtnJournalOpened(Widget["@BtnJournalOpened"]);
					_BtnJournalClosed = new BtnJournalClosed(Widget["@BtnJournalClosed"]);
				}
				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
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
				/// Leaf frame with Closed, Open and Opened. These are separate names, and the
				/// wrapper does not track which one last ran.
				/// </summary>
				public class JournalGroup : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public JournalGroup(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationClosed()
					{
						Widget.RunAnimation("Closed");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationOpen()
					{
						Widget.RunAnimation("Open");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationOpened()
					{
						Widget.RunAnimation("Opened");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Both journal buttons are looked up at construction and exist side by side. This
				/// wrapper does not hide one when the other is shown, so callers switch between
				/// them, for instance through each one's Visible.
				/// </summary>
				public class BtnJournalOpened : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnJournalOpened(Lime.Widget widget)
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
				}
				/// <summary>
				/// Counterpart of BtnJournalOpened, with the same four animations on its own node.
				/// </summary>
				public class BtnJournalClosed : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnJournalClosed(Lime.Widget widget)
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
				}
				public static class Ids
				{
					public const string JournalGroup = "@JournalGroup";
					public const string BtnJournalOpened = "@BtnJournalOpened";
					public const string BtnJournalClosed = "@BtnJournalClosed";
				}
			}
			/// <summary>
			/// Wraps '&gt;CompassRing'. It has Hide and Show on the ring frame and one
			/// four-animation button looked up under it.
			/// </summary>
			public class CompassRing : ParsedWidget
			{
				public readonly BtnCompass _BtnCompass;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public CompassRing(Lime.Widget widget)
				{
					Widget = widget;
					_BtnCompass = new BtnCompass(Widget["@BtnCompass"]);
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
				/// <summary>
				/// Standard four-animation button: Normal, Focus, Press and Release.
				/// </summary>
				public class BtnCompass : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnCompass(Lime.Widget widget)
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
				}
				public static class Ids
				{
					public const string BtnCompass = "@BtnCompass";
				}
			}
			/// <summary>
			/// Wraps '&gt;CloversControl' with five children: FX and LidAni frames, the CloverON
			/// image and two RichText counters, CloversHave and CloversNeed. The counters' text can
			/// only be reached through It.
			/// </summary>
			public class CloversControl : ParsedWidget
			{
				public readonly FX _FX;
				public readonly LidAni _LidAni;
				public readonly CloverON _CloverON;
				public readonly CloversHave _CloversHave;
				public readonly CloversNeed _CloversNeed;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public CloversControl(Lime.Widget widget)
				{
					Widget = widget;
					_FX = new FX(Widget["@FX"]);
					_LidAni = new LidAni(Widget["@LidAni"]);
					_CloverON = new CloverON(Widget["@CloverON"]);
					_CloversHave = new CloversHave(Widget["@CloversHave"]);
					_CloversNeed = new CloversNeed(Widget["@CloversNeed"]);
				}
				/// <summary>
				/// Starts 'Empty' on the clovers frame. Take, Taken, Hide and Show below also run
				/// on this frame only, not on the FX or lid children.
				/// </summary>
				public Lime.Frame RunAnimationEmpty()
				{
					Widget.RunAnimation("Empty");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationTake()
				{
					Widget.RunAnimation("Take");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationTaken()
				{
					Widget.RunAnimation("Taken");
					return (Lime.Frame)Widget;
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
				/// <summary>
				/// Leaf frame with a single 'Start' animation. It is started independently of the
				/// parent's Take and Taken.
				/// </summary>
				public class FX : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public FX(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationStart()
					{
						Widget.RunAnimation("Start");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Leaf frame with Close and Open. LockRing.Lock uses the same two names on a
				/// different node.
				/// </summary>
				public class LidAni : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public LidAni(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationClose()
					{
						Widget.RunAnimation("Close");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationOpen()
					{
						Widget.RunAnimation("Open");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Casts to Lime.Image and has no animations, so only visibility and the image
				/// itself are reachable.
				/// </summary>
				public class CloverON : ParsedWidget
				{
					public Lime.Image It {
						get { return (Lime.Image)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public CloverON(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				/// <summary>
				/// RichText counter. CloversNeed below is a separate node of the same type, so the
				/// two values are written independently.
				/// </summary>
				public class CloversHave : ParsedWidget
				{
					public Lime.RichText It {
						get { return (Lime.RichText)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public CloversHave(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				public class CloversNeed : ParsedWidget
				{
					public Lime.RichText It {
						get { return (Lime.RichText)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public CloversNeed(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				public static class Ids
				{
					public const string FX = "@FX";
					public const string LidAni = "@LidAni";
					public const string CloverON = "@CloverON";
					public const string CloversHave = "@CloversHave";
					public const string CloversNeed = "@CloversNeed";
				}
			}
			/// <summary>
			/// Six transition animations cover every ordered pair of the three states Hidden,
			/// Compact and Invisible: 3 × 2 = 6. The wrapper keeps no record of the current state.
			/// A caller that runs CompactToHidden must itself know the ring is compact; nothing
			/// here checks it.
			/// </summary>
			public class LockRing : ParsedWidget
			{
				public readonly Lock _Lock;
				public readonly BtnLock _BtnLock;
				public readonly PuzzleControls _PuzzleControls;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				/// <summary>
				/// Two '@' leaves, the lock frame and its button, come first. Then
				/// '&gt;PuzzleControls' builds its two buttons under its own node.
				/// </summary>
				public LockRing(Lime.Widget widget)
				{
					Widget = widget;
					_Lock = new Lock(Widget["@Lock"]);
					_BtnLock = new BtnLock(Widget["@BtnLock"]);
					_PuzzleControls = new PuzzleControls(Widget[">PuzzleControls"]);
				}
				/// <summary>
				/// A round trip from Hidden to Invisible and back needs only HiddenToInvisible and
				/// then InvisibleToHidden. There is no need to pass through Compact.
				/// </summary>
				public Lime.Frame RunAnimationHiddenToCompact()
				{
					Widget.RunAnimation("HiddenToCompact");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationCompactToHidden()
				{
					Widget.RunAnimation("CompactToHidden");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationCompactToInvisible()
				{
					Widget.RunAnimation("CompactToInvisible");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationInvisibleToCompact()
				{
					Widget.RunAnimation("InvisibleToCompact");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationHiddenToInvisible()
				{
					Widget.RunAnimation("HiddenToInvisible");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationInvisibleToHidden()
				{
					Widget.RunAnimation("InvisibleToHidden");
					return (Lime.Frame)Widget;
				}
				/// <summary>
				/// Holds the reset and info buttons and adds Show and Hide on its own frame. Those
				/// are separate from LockRing's transitions.
				/// </summary>
				public class PuzzleControls : ParsedWidget
				{
					public readonly BtnPuzzleReset _BtnPuzzleReset;
					public readonly BtnPuzzleInfo _BtnPuzzleInfo;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public PuzzleControls(Lime.Widget widget)
					{
						Widget = widget;
						_BtnPuzzleReset = new BtnPuzzleReset(Widget["@BtnPuzzleReset"]);
						_BtnPuzzleInfo = new BtnPuzzleInfo(Widget["@BtnPuzzleInfo"]);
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
					/// <summary>
					/// Four-animation button under PuzzleControls. BtnPuzzleInfo below is a sibling
					/// with the same set.
					/// </summary>
					public class BtnPuzzleReset : ParsedWidget
					{
						public Lime.Button It {
							get { return (Lime.Button)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public BtnPuzzleReset(Lime.Widget widget)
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
					}
					public class BtnPuzzleInfo : ParsedWidget
					{
						public Lime.Button It {
							get { return (Lime.Button)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public BtnPuzzleInfo(Lime.Widget widget)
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
					}
					public static class Ids
					{
						public const string BtnPuzzleReset = "@BtnPuzzleReset";
						public const string BtnPuzzleInfo = "@BtnPuzzleInfo";
					}
				}
				/// <summary>
				/// Leaf frame with Close and Open. The lock button is a sibling, not a child, so
				/// pressing it does not start these animations by itself.
				/// </summary>
				public class Lock : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public Lock(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationClose()
					{
						Widget.RunAnimation("Close");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationOpen()
					{
						Widget.RunAnimation("Open");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Four-animation button looked up directly under LockRing.
				/// </summary>
				public class BtnLock : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnLock(Lime.Widget widget)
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
				}
				public static class Ids
				{
					public const string Lock = "@Lock";
					public const string BtnLock = "@BtnLock";
					public const string PuzzleControls = ">PuzzleControls";
				}
			}
			/// <summary>
			/// Wraps '&gt;Bar', the largest composite under the HUD, with ten children. Its
			/// transitions cover every ordered pair of Hidden, Compact and Full, again 3 × 2 = 6
			/// methods, plus 'Def'. As with LockRing, the current state lives only in the caller.
			/// </summary>
			public class Bar : ParsedWidget
			{
				public readonly StayOpenedArea _StayOpenedArea;
				public readonly WantToOpenArea _WantToOpenArea;
				public readonly BackButtonControl _BackButtonControl;
				public readonly BackButton _BackButton;
				public readonly TabInteractiveHO _TabInteractiveHO;
				public readonly TabObjects _TabObjects;
				public readonly TabPuzzle _TabPuzzle;
				public readonly InventoryToolTip _InventoryToolTip;
				public readonly HUDBarCorners _HUDBarCorners;
				public readonly TabInventory _TabInventory;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				/// <summary>
				/// Four '@' leaves come first: the two area frames, the back-button group and the
				/// back button. Then six '&gt;' composites follow, each building its own children
				/// before the next lookup.
				/// </summary>
				public Bar(Lime.Widget widget)
				{
					Widget = widget;
					_StayOpenedArea = new StayOpenedArea(Widget["@StayOpenedArea"]);
					_WantToOpenArea = new WantToOpenArea(Widget["@WantToOpenArea"]);
					_BackButtonControl = new BackButtonControl(Widget["@BackButtonControl"]);
					_BackButton = new BackButton(Widget["@BackButton"]);
					_TabInteractiveHO = new TabInteractiveHO(Widget[">TabInteractiveHO"]);
					_TabObjects = new TabObjects(Widget[">TabObjects"]);
					_TabPuzzle = new TabPuzzle(Widget[">TabPuzzle"]);
					_InventoryToolTip = new InventoryToolTip(Widget[">InventoryToolTip"]);
					_HUDBarCorners = new HUDBarCorners(Widget[">HUDBarCorners"]);
					_TabInventory = new TabInventory(Widget[">TabInventory"]);
				}
				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationHiddenToCompact()
				{
					Widget.RunAnimation("HiddenToCompact");
					return (Lime.Frame)Widget;
				}
				/// <summary>
				/// Hidden to Full can be done in one step with HiddenToFull, or in two with
				/// HiddenToCompact and then CompactToFull. The wrapper provides both routes and
				/// does not choose between them.
				/// </summary>
				public Lime.Frame RunAnimationCompactToFull()
				{
					Widget.RunAnimation("CompactToFull");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationFullToCompact()
				{
					Widget.RunAnimation("FullToCompact");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationCompactToHidden()
				{
					Widget.RunAnimation("CompactToHidden");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationHiddenToFull()
				{
					Widget.RunAnimation("HiddenToFull");
					return (Lime.Frame)Widget;
				}
				public Lime.Frame RunAnimationFullToHidden()
				{
					Widget.RunAnimation("FullToHidden");
					return (Lime.Frame)Widget;
				}
				public class TabInteractiveHO : ParsedWidget
				{
					public readonly SlotOrigin _SlotOrigin;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public TabInteractiveHO(Lime.Widget widget)
					{
						Widget = widget;
						_SlotOrigin = new SlotOrigin(Widget["@SlotOrigin"]);
					}
					/// <summary>
					/// TabInteractiveHO, TabObjects and TabPuzzle all offer Idle, Hide, Hidden,
					/// Show and Shown. Each method acts only on its own tab's frame.
					/// </summary>
					public Lime.Frame RunAnimationIdle()
					{
						Widget.RunAnimation("Idle");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationHide()
					{
						Widget.RunAnimation("Hide");
						return (Lime.Frame)Widget;
					}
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
					public Lime.Frame RunAnimationShown()
					{
						Widget.RunAnimation("Shown");
						return (Lime.Frame)Widget;
					}
					/// <summary>
					/// Leaf version of SlotOrigin: five animations and no children.
					/// TabInventory.SlotOrigin has the same five animations plus five child
					/// wrappers.
					/// </summary>
					public class SlotOrigin : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public SlotOrigin(Lime.Widget widget)
						{
							Widget = widget;
						}
						public Lime.Frame RunAnimationEmpty()
						{
							Widget.RunAnimation("Empty");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationStart()
						{
							Widget.RunAnimation("Start");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationActive()
						{
							Widget.RunAnimation("Active");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationFocus()
						{
							Widget.RunAnimation("Focus");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationUnFocus()
						{
							Widget.RunAnimation("UnFocus");
							return (Lime.Frame)Widget;
						}
					}
					public static class Ids
					{
						public const string SlotOrigin = "@SlotOrigin";
					}
				}
				/// <summary>
				/// Wraps '&gt;TabObjects' with two container frames and three slot composites:
				/// SilhouetteSlot, Slot and SlotMaster. Every nested constructor is public and
				/// takes a plain Lime.Widget, so the same class can wrap any node with a matching
				/// layout, not only the one found here.
				/// </summary>
				public class TabObjects : ParsedWidget
				{
					public readonly UniqueContainer _UniqueContainer;
					public readonly CommonContainer _CommonContainer;
					public readonly SilhouetteSlot _SilhouetteSlot;
					public readonly Slot _Slot;
					public readonly SlotMaster _SlotMaster;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public TabObjects(Lime.Widget widget)
					{
						Widget = widget;
						_UniqueContainer = new UniqueContainer(Widget["@UniqueContainer"]);
						_CommonContainer = new CommonContainer(Widget["@CommonContainer"]);
						_SilhouetteSlot = new SilhouetteSlot(Widget[">SilhouetteSlot"]);
						_Slot = new Slot(Widget[">Slot"]);
						_SlotMaster = new SlotMaster(Widget[">SlotMaster"]);
					}
					public Lime.Frame RunAnimationIdle()
					{
						Widget.RunAnimation("Idle");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationHide()
					{
						Widget.RunAnimation("Hide");
						return (Lime.Frame)Widget;
					}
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
					public Lime.Frame RunAnimationShown()
					{
						Widget.RunAnimation("Shown");
						return (Lime.Frame)Widget;
					}
					/// <summary>
					/// Holds three leaves and has a single 'Show' animation on its own frame.
					/// </summary>
					public class SilhouetteSlot : ParsedWidget
					{
						public readonly TutorialArrowPoint _TutorialArrowPoint;
						public readonly Check _Check;
						public readonly Container _Container;
						
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public SilhouetteSlot(Lime.Widget widget)
						{
							Widget = widget;
							_TutorialArrowPoint = new TutorialArrowPoint(Widget["@TutorialArrowPoint"]);
							_Check = new Check(Widget["@Check"]);
							_Container = new Container(Widget["@Container"]);
						}
						public Lime.Frame RunAnimationShow()
						{
							Widget.RunAnimation("Show");
							return (Lime.Frame)Widget;
						}
						/// <summary>
						/// Leaf frame with no animations. It gives typed access to the node and its
						/// visibility only.
						/// </summary>
						public class TutorialArrowPoint : ParsedWidget
						{
							public Lime.Frame It {
								get { return (Lime.Frame)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public TutorialArrowPoint(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						/// <summary>
						/// Casts to Lime.Image and has no animations.
						/// </summary>
						public class Check : ParsedWidget
						{
							public Lime.Image It {
								get { return (Lime.Image)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public Check(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						public class Container : ParsedWidget
						{
							public Lime.Frame It {
								get { return (Lime.Frame)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public Container(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						public static class Ids
						{
							public const string TutorialArrowPoint = "@TutorialArrowPoint";
							public const string Check = "@Check";
							public const string Container = "@Container";
						}
					}
					public class Slot : ParsedWidget
					{
						public readonly Text _Text;
						public readonly SelectGroup _SelectGroup;
						
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public Slot(Lime.Widget widget)
						{
							Widget = widget;
							_Text = new Text(Widget["@Text"]);
							_SelectGroup = new SelectGroup(Widget["@SelectGroup"]);
						}
						public Lime.Frame RunAnimationNormal()
						{
							Widget.RunAnimation("Normal");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationHidden()
						{
							Widget.RunAnimation("Hidden");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationClue()
						{
							Widget.RunAnimation("Clue");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationCombine()
						{
							Widget.RunAnimation("Combine");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationStriked()
						{
							Widget.RunAnimation("Striked");
							return (Lime.Frame)Widget;
						}
						public class Text : ParsedWidget
						{
							public Lime.RichText It {
								get { return (Lime.RichText)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public Text(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						/// <summary>
						/// Leaf frame whose Idle and Select are started separately from the slot's
						/// own animations.
						/// </summary>
						public class SelectGroup : ParsedWidget
						{
							public Lime.Frame It {
								get { return (Lime.Frame)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public SelectGroup(Lime.Widget widget)
							{
								Widget = widget;
							}
							public Lime.Frame RunAnimationIdle()
							{
								Widget.RunAnimation("Idle");
								return (Lime.Frame)Widget;
							}
							public Lime.Frame RunAnimationSelect()
							{
								Widget.RunAnimation("Select");
								return (Lime.Frame)Widget;
							}
						}
						public static class Ids
						{
							public const string Text = "@Text";
							public const string SelectGroup = "@SelectGroup";
						}
					}
					/// <summary>
					/// Has the same five frame animations as Slot and only a RichText child. There
					/// is no select group.
					/// </summary>
					public class SlotMaster : ParsedWidget
					{
						public readonly Text _Text;
						
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public SlotMaster(Lime.Widget widget)
						{
							Widget = widget;
							_Text = new Text(Widget["@Text"]);
						}
						public Lime.Frame RunAnimationNormal()
						{
							Widget.RunAnimation("Normal");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationHidden()
						{
							Widget.RunAnimation("Hidden");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationClue()
						{
							Widget.RunAnimation("Clue");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationCombine()
						{
							Widget.RunAnimation("Combine");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationStriked()
						{
							Widget.RunAnimation("Striked");
							return (Lime.Frame)Widget;
						}
						public class Text : ParsedWidget
						{
							public Lime.RichText It {
								get { return (Lime.RichText)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public Text(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						public static class Ids
						{
							public const string Text = "@Text";
						}
					}
					/// <summary>
					/// Leaf frame with no animations. CommonContainer below is a separate sibling
					/// node with the same shape.
					/// </summary>
					public class UniqueContainer : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public UniqueContainer(Lime.Widget widget)
						{
							Widget = widget;
						}
					}
					public class CommonContainer : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public CommonContainer(Lime.Widget widget)
						{
							Widget = widget;
						}
					}
					public static class Ids
					{
						public const string UniqueContainer = "@UniqueContainer";
						public const string CommonContainer = "@CommonContainer";
						public const string SilhouetteSlot = ">SilhouetteSlot";
						public const string Slot = ">Slot";
						public const string SlotMaster = ">SlotMaster";
					}
				}
				public class TabPuzzle : ParsedWidget
				{
					public readonly PuzzleInfo _PuzzleInfo;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public TabPuzzle(Lime.Widget widget)
					{
						Widget = widget;
						_PuzzleInfo = new PuzzleInfo(Widget["@PuzzleInfo"]);
					}
					public Lime.Frame RunAnimationIdle()
					{
						Widget.RunAnimation("Idle");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationHide()
					{
						Widget.RunAnimation("Hide");
						return (Lime.Frame)Widget;
					}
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
					public Lime.Frame RunAnimationShown()
					{
						Widget.RunAnimation("Shown");
						return (Lime.Frame)Widget;
					}
					public class PuzzleInfo : ParsedWidget
					{
						public Lime.RichText It {
							get { return (Lime.RichText)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public PuzzleInfo(Lime.Widget widget)
						{
							Widget = widget;
						}
					}
					public static class Ids
					{
						public const string PuzzleInfo = "@PuzzleInfo";
					}
				}
				/// <summary>
				/// Has Focus and UnFocus on its frame and one SimpleText child. The tooltip text is
				/// set through that child's It.
				/// </summary>
				public class InventoryToolTip : ParsedWidget
				{
					public readonly ToolTipText _ToolTipText;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public InventoryToolTip(Lime.Widget widget)
					{
						Widget = widget;
						_ToolTipText = new ToolTipText(Widget["@ToolTipText"]);
					}
					public Lime.Frame RunAnimationFocus()
					{
						Widget.RunAnimation("Focus");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationUnFocus()
					{
						Widget.RunAnimation("UnFocus");
						return (Lime.Frame)Widget;
					}
					public class ToolTipText : ParsedWidget
					{
						public Lime.SimpleText It {
							get { return (Lime.SimpleText)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public ToolTipText(Lime.Widget widget)
						{
							Widget = widget;
						}
					}
					public static class Ids
					{
						public const string ToolTipText = "@ToolTipText";
					}
				}
				/// <summary>
				/// Two group frames with Show and Hide, and two buttons with four animations each.
				/// Groups and buttons are looked up as siblings under this node, so a group's
				/// animation and a button's own Visible are separate controls.
				/// </summary>
				public class HUDBarCorners : ParsedWidget
				{
					public readonly BtnInventoryPrevGroup _BtnInventoryPrevGroup;
					public readonly BtnInventoryNextGroup _BtnInventoryNextGroup;
					public readonly BtnInventoryPrev _BtnInventoryPrev;
					public readonly BtnInventoryNext _BtnInventoryNext;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public HUDBarCorners(Lime.Widget widget)
					{
						Widget = widget;
						_BtnInventoryPrevGroup = new BtnInventoryPrevGroup(Widget["@BtnInventoryPrevGroup"]);
						_BtnInventoryNextGroup = new BtnInventoryNextGroup(Widget["@BtnInventoryNextGroup"]);
						_BtnInventoryPrev = new BtnInventoryPrev(Widget["@BtnInventoryPrev"]);
						_BtnInventoryNext = new BtnInventoryNext(Widget["@BtnInventoryNext"]);
					}
					/// <summary>
					/// Leaf frame with Show and Hide only. BtnInventoryNextGroup below is its
					/// separate counterpart.
					/// </summary>
					public class BtnInventoryPrevGroup : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public BtnInventoryPrevGroup(Lime.Widget widget)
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
					public class BtnInventoryNextGroup : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public BtnInventoryNextGroup(Lime.Widget widget)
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
					/// <summary>
					/// Four-animation button. The button's animations are independent of the group
					/// frame's Show and Hide.
					/// </summary>
					public class BtnInventoryPrev : ParsedWidget
					{
						public Lime.Button It {
							get { return (Lime.Button)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public BtnInventoryPrev(Lime.Widget widget)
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
					}
					public class BtnInventoryNext : ParsedWidget
					{
						public Lime.Button It {
							get { return (Lime.Button)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public BtnInventoryNext(Lime.Widget widget)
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
					}
					public static class Ids
					{
						public const string BtnInventoryPrevGroup = "@BtnInventoryPrevGroup";
						public const string BtnInventoryNextGroup = "@BtnInventoryNextGroup";
						public const string BtnInventoryPrev = "@BtnInventoryPrev";
						public const string BtnInventoryNext = "@BtnInventoryNext";
					}
				}
				public class TabInventory : ParsedWidget
				{
					public readonly Items _Items;
					public readonly SlotOrigin _SlotOrigin;
					
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public TabInventory(Lime.Widget widget)
					{
						Widget = widget;
						_Items = new Items(Widget["@Items"]);
						_SlotOrigin = new SlotOrigin(Widget[">SlotOrigin"]);
					}
					/// <summary>
					/// Composite SlotOrigin. It has the same five animations as the leaf one under
					/// TabInteractiveHO, plus a button, a SimpleText, two Images and a container
					/// frame, all looked up under this node.
					/// </summary>
					public class SlotOrigin : ParsedWidget
					{
						public readonly BtnPlus _BtnPlus;
						public readonly Text _Text;
						public readonly TextShadow _TextShadow;
						public readonly Container _Container;
						public readonly CombineOn _CombineOn;
						
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public SlotOrigin(Lime.Widget widget)
						{
							Widget = widget;
							_BtnPlus = new BtnPlus(Widget["@BtnPlus"]);
							_Text = new Text(Widget["@Text"]);
							_TextShadow = new TextShadow(Widget["@TextShadow"]);
							_Container = new Container(Widget["@Container"]);
							_CombineOn = new CombineOn(Widget["@CombineOn"]);
						}
						public Lime.Frame RunAnimationEmpty()
						{
							Widget.RunAnimation("Empty");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationStart()
						{
							Widget.RunAnimation("Start");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationActive()
						{
							Widget.RunAnimation("Active");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationFocus()
						{
							Widget.RunAnimation("Focus");
							return (Lime.Frame)Widget;
						}
						public Lime.Frame RunAnimationUnFocus()
						{
							Widget.RunAnimation("UnFocus");
							return (Lime.Frame)Widget;
						}
						/// <summary>
						/// Only three animations: Normal, Press and Disable. There is no Focus or
						/// Release method, unlike the other buttons here.
						/// </summary>
						public class BtnPlus : ParsedWidget
						{
							public Lime.Button It {
								get { return (Lime.Button)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public BtnPlus(Lime.Widget widget)
							{
								Widget = widget;
							}
							public Lime.Button RunAnimationNormal()
							{
								Widget.RunAnimation("Normal");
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
						/// <summary>
						/// Casts to Lime.SimpleText. TextShadow is a separate Image node, so
						/// changing this text through It does not touch the shadow.
						/// </summary>
						public class Text : ParsedWidget
						{
							public Lime.SimpleText It {
								get { return (Lime.SimpleText)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public Text(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						/// <summary>
						/// Image leaf, a sibling of Text under SlotOrigin. It has no animations.
						/// </summary>
						public class TextShadow : ParsedWidget
						{
							public Lime.Image It {
								get { return (Lime.Image)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public TextShadow(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						public class Container : ParsedWidget
						{
							public Lime.Frame It {
								get { return (Lime.Frame)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public Container(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						/// <summary>
						/// Image leaf with no animations. Only its visibility and the image itself
						/// are reachable.
						/// </summary>
						public class CombineOn : ParsedWidget
						{
							public Lime.Image It {
								get { return (Lime.Image)Widget; }
							}
							public bool Visible {
								get { return Widget.Visible; }
								set { Widget.Visible = value; }
							}
							public CombineOn(Lime.Widget widget)
							{
								Widget = widget;
							}
						}
						public static class Ids
						{
							public const string BtnPlus = "@BtnPlus";
							public const string Text = "@Text";
							public const string TextShadow = "@TextShadow";
							public const string Container = "@Container";
							public const string CombineOn = "@CombineOn";
						}
					}
					/// <summary>
					/// Leaf frame with no animations, looked up under TabInventory rather than
					/// under SlotOrigin.
					/// </summary>
					public class Items : ParsedWidget
					{
						public Lime.Frame It {
							get { return (Lime.Frame)Widget; }
						}
						public bool Visible {
							get { return Widget.Visible; }
							set { Widget.Visible = value; }
						}
						public Items(Lime.Widget widget)
						{
							Widget = widget;
						}
					}
					public static class Ids
					{
						public const string Items = "@Items";
						public const string SlotOrigin = ">SlotOrigin";
					}
				}
				/// <summary>
				/// Leaf frame with no animations. WantToOpenArea below has the same shape on a
				/// different node.
				/// </summary>
				public class StayOpenedArea : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public StayOpenedArea(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				public class WantToOpenArea : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public WantToOpenArea(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				/// <summary>
				/// Group frame with Show and Hide. BackButton is looked up as its sibling under
				/// Bar, not through this wrapper.
				/// </summary>
				public class BackButtonControl : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BackButtonControl(Lime.Widget widget)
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
				/// <summary>
				/// Four-animation button, separate from BackButtonControl's Show and Hide.
				/// </summary>
				public class BackButton : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BackButton(Lime.Widget widget)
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
				}
				public static class Ids
				{
					public const string StayOpenedArea = "@StayOpenedArea";
					public const string WantToOpenArea = "@WantToOpenArea";
					public const string BackButtonControl = "@BackButtonControl";
					public const string BackButton = "@BackButton";
					public const string TabInteractiveHO = ">TabInteractiveHO";
					public const string TabObjects = ">TabObjects";
					public const string TabPuzzle = ">TabPuzzle";
					public const string InventoryToolTip = ">InventoryToolTip";
					public const string HUDBarCorners = ">HUDBarCorners";
					public const string TabInventory = ">TabInventory";
				}
			}
			/// <summary>
			/// Wraps '&gt;RavenRing' with five '@' leaves and Hide and Show on the ring frame
			/// itself.
			/// </summary>
			public class RavenRing : ParsedWidget
			{
				public readonly BtnRavenGroup _BtnRavenGroup;
				public readonly RavenFocus _RavenFocus;
				public readonly BtnRaven _BtnRaven;
				public readonly RavenStill _RavenStill;
				public readonly RavenOverGroup _RavenOverGroup;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public RavenRing(Lime.Widget widget)
				{
					Widget = widget;
					_BtnRavenGroup = new BtnRavenGroup(Widget["@BtnRavenGroup"]);
					_RavenFocus = new RavenFocus(Widget["@RavenFocus"]);
					_BtnRaven = new BtnRaven(Widget["@BtnRaven"]);
					_RavenStill = new RavenStill(Widget["@RavenStill"]);
					_RavenOverGroup = new RavenOverGroup(Widget["@RavenOverGroup"]);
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
				/// <summary>
				/// Leaf frame with Idle, Show, Shown, Hide and Hidden. These are separate from
				/// RavenRing's own Show and Hide.
				/// </summary>
				public class BtnRavenGroup : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnRavenGroup(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationIdle()
					{
						Widget.RunAnimation("Idle");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationShow()
					{
						Widget.RunAnimation("Show");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationShown()
					{
						Widget.RunAnimation("Shown");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationHide()
					{
						Widget.RunAnimation("Hide");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationHidden()
					{
						Widget.RunAnimation("Hidden");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Passes 'Unfocus' with a lowercase f. RavenOverGroup does the same, while
				/// LocationSign, SlotOrigin and InventoryToolTip pass 'UnFocus'.
				/// </summary>
				public class RavenFocus : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public RavenFocus(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationIdle()
					{
						Widget.RunAnimation("Idle");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationFocus()
					{
						Widget.RunAnimation("Focus");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationUnfocus()
					{
						Widget.RunAnimation("Unfocus");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Four-animation button that sits beside the raven frames rather than inside them.
				/// </summary>
				public class BtnRaven : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnRaven(Lime.Widget widget)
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
				}
				/// <summary>
				/// Leaf frame with Idle, ArmPit and What. Each is passed to RunAnimation exactly as
				/// written.
				/// </summary>
				public class RavenStill : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public RavenStill(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationIdle()
					{
						Widget.RunAnimation("Idle");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationArmPit()
					{
						Widget.RunAnimation("ArmPit");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationWhat()
					{
						Widget.RunAnimation("What");
						return (Lime.Frame)Widget;
					}
				}
				/// <summary>
				/// Leaf frame with Unfocus, Focus and WingsUp. RavenFocus has separate Idle, Focus
				/// and Unfocus animations on its own node.
				/// </summary>
				public class RavenOverGroup : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public RavenOverGroup(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationUnfocus()
					{
						Widget.RunAnimation("Unfocus");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationFocus()
					{
						Widget.RunAnimation("Focus");
						return (Lime.Frame)Widget;
					}
					public Lime.Frame RunAnimationWingsUp()
					{
						Widget.RunAnimation("WingsUp");
						return (Lime.Frame)Widget;
					}
				}
				public static class Ids
				{
					public const string BtnRavenGroup = "@BtnRavenGroup";
					public const string RavenFocus = "@RavenFocus";
					public const string BtnRaven = "@BtnRaven";
					public const string RavenStill = "@RavenStill";
					public const string RavenOverGroup = "@RavenOverGroup";
				}
			}
			/// <summary>
			/// Wraps '&gt;NewGoalBar' with one RichText child and Show and Hide on the bar frame.
			/// </summary>
			public class NewGoalBar : ParsedWidget
			{
				public readonly Text _Text;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public NewGoalBar(Lime.Widget widget)
				{
					Widget = widget;
					_Text = new Text(Widget["@Text"]);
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
				public class Text : ParsedWidget
				{
					public Lime.RichText It {
						get { return (Lime.RichText)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public Text(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				public static class Ids
				{
					public const string Text = "@Text";
				}
			}
			/// <summary>
			/// Wraps '&gt;GoalsRing' with one four-animation button and Hide and Show on the ring
			/// frame.
			/// </summary>
			public class GoalsRing : ParsedWidget
			{
				public readonly BtnGoals _BtnGoals;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public GoalsRing(Lime.Widget widget)
				{
					Widget = widget;
					_BtnGoals = new BtnGoals(Widget["@BtnGoals"]);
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
				public class BtnGoals : ParsedWidget
				{
					public Lime.Button It {
						get { return (Lime.Button)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public BtnGoals(Lime.Widget widget)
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
				}
				public static class Ids
				{
					public const string BtnGoals = "@BtnGoals";
				}
			}
			/// <summary>
			/// Holds a CompleteFX frame with a single 'Start' animation and a RichText. The bar's
			/// Show and Hide and the effect's Start are independent calls.
			/// </summary>
			public class CurrentGoalBar : ParsedWidget
			{
				public readonly CompleteFX _CompleteFX;
				public readonly Text _Text;
				
				public Lime.Frame It {
					get { return (Lime.Frame)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public CurrentGoalBar(Lime.Widget widget)
				{
					Widget = widget;
					_CompleteFX = new CompleteFX(Widget["@CompleteFX"]);
					_Text = new Text(Widget["@Text"]);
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
				public class CompleteFX : ParsedWidget
				{
					public Lime.Frame It {
						get { return (Lime.Frame)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public CompleteFX(Lime.Widget widget)
					{
						Widget = widget;
					}
					public Lime.Frame RunAnimationStart()
					{
						Widget.RunAnimation("Start");
						return (Lime.Frame)Widget;
					}
				}
				public class Text : ParsedWidget
				{
					public Lime.RichText It {
						get { return (Lime.RichText)Widget; }
					}
					public bool Visible {
						get { return Widget.Visible; }
						set { Widget.Visible = value; }
					}
					public Text(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
				public static class Ids
				{
					public const string CompleteFX = "@CompleteFX";
					public const string Text = "@Text";
				}
			}
			/// <summary>
			/// Five animations, including 'Loop' and 'FocusEnd', and no 'Release'. Its set differs
			/// from the four-animation set of BtnMenu and most other buttons.
			/// </summary>
			public class BtnSkip : ParsedWidget
			{
				public Lime.Button It {
					get { return (Lime.Button)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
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
			/// <summary>
			/// Standard four-animation button looked up directly under the HUD.
			/// </summary>
			public class BtnMenu : ParsedWidget
			{
				public Lime.Button It {
					get { return (Lime.Button)Widget; }
				}
				public bool Visible {
					get { return Widget.Visible; }
					set { Widget.Visible = value; }
				}
				public BtnMenu(Lime.Widget widget)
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
			}
			/// <summary>
			/// 11 of the 13 ids start with '&gt;', and those match the composite wrappers built in
			/// the HUD constructor.
			/// </summary>
			public static class Ids
			{
				public const string BtnSkip = "@BtnSkip";
				public const string BtnMenu = "@BtnMenu";
				public const string CoinMeter = ">CoinMeter";
				public const string HintControl = ">HintControl";
				public const string JournalControl = ">JournalControl";
				public const string CompassRing = ">CompassRing";
				public const string CloversControl = ">CloversControl";
				public const string LockRing = ">LockRing";
				public const string Bar = ">Bar";
				public const string RavenRing = ">RavenRing";
				public const string NewGoalBar = ">NewGoalBar";
				public const string GoalsRing = ">GoalsRing";
				public const string CurrentGoalBar = ">CurrentGoalBar";
			}
		}
		/// <summary>
		/// The six '@' children of the root (AutoPlayIndicator, Cursors, Tutorials, OverHUDLayer,
		/// FlightAnimations and Locations) are all plain Lime.Frame wrappers with no animations or
		/// children. They give typed access to the frame and its visibility only.
		/// </summary>
		public class AutoPlayIndicator : ParsedWidget
		{
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			public AutoPlayIndicator(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		public class Cursors : ParsedWidget
		{
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			public Cursors(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		public class Tutorials : ParsedWidget
		{
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			public Tutorials(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		public class OverHUDLayer : ParsedWidget
		{
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			public OverHUDLayer(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		public class FlightAnimations : ParsedWidget
		{
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			public FlightAnimations(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		public class Locations : ParsedWidget
		{
			public Lime.Frame It {
				get { return (Lime.Frame)Widget; }
			}
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			public Locations(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		/// <summary>
		/// Root ids, in the same order as the constructor's lookups: six '@' leaves, then four
		/// '&gt;' composites.
		/// </summary>
		public static class Ids
		{
			public const string AutoPlayIndicator = "@AutoPlayIndicator";
			public const string Cursors = "@Cursors";
			public const string Tutorials = "@Tutorials";
			public const string OverHUDLayer = "@OverHUDLayer";
			public const string FlightAnimations = "@FlightAnimations";
			public const string Locations = "@Locations";
			public const string LocationSign = ">LocationSign";
			public const string Monologue = ">Monologue";
			public const string BBT = ">BBT";
			public const string HUD = ">HUD";
		}
	}
}
