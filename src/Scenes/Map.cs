/*
 * Binds the scene loaded from Shell/Map.scene to a tree of typed wrappers, so that game code can
 * reach named parts of the scene without looking them up by string each time. The Map constructor
 * loads the root Frame and then builds each child wrapper from a lookup on that root. Wrappers
 * whose ids start with ">" build their own children the same way, which gives a tree three levels
 * deep under Map: Map_A/B/C, then Bullets, then one class per bullet. Every RunAnimationX method
 * starts the named animation on its own widget and returns that widget cast to its concrete Lime
 * type, so a call can be chained. All lookups happen once, at construction, and the results are
 * kept in readonly fields.
 */
namespace MM6.Scenes
{
	/// <summary>
	/// Root wrapper for the map screen. It owns the loaded Frame and the sixteen child wrappers
	/// below it, and it is the only class here that creates its own widget instead of receiving one
	/// from a parent.
	/// </summary>
	public class Map : ParsedWidget
	{
		/// <summary>
		/// Each field is readonly and assigned once in the constructor, so a Map instance always
		/// points at the children found when the scene was loaded. If the scene is replaced later,
		/// these references are not refreshed.
		/// </summary>
		public readonly GoalsListGroup _GoalsListGroup;
		public readonly BtnAnywhereBlocker _BtnAnywhereBlocker;
		public readonly BtnAnywhere _BtnAnywhere;
		public readonly GoalsList _GoalsList;
		public readonly BtnJournal _BtnJournal;
		public readonly BtnRavenRoom _BtnRavenRoom;
		public readonly BtnClose _BtnClose;
		/// <summary>
		/// NextGroup and PrevGroup are frames with their own show and hide states, while BtnNext
		/// and BtnPrev below are the clickable Lime.Button parts. They are looked up separately, so
		/// the two halves of each pair can be animated on their own.
		/// </summary>
		public readonly NextGroup _NextGroup;
		public readonly PrevGroup _PrevGroup;
		public readonly Goal _Goal;
		public readonly BtnNext _BtnNext;
		public readonly BtnPrev _BtnPrev;
		/// <summary>
		/// Unlike the other fields, the next four come from ids that start with "&gt;", and their
		/// wrappers fill in further child fields of their own when they are constructed.
		/// </summary>
		public readonly Thumbs _Thumbs;
		public readonly Map_A _Map_A;
		public readonly Map_B _Map_B;
		public readonly Map_C _Map_C;

		/// <summary>
		/// Typed view of the root. It is declared with new, so if the base class also has an It,
		/// the getter that runs depends on the static type of the reference. Through a Map
		/// reference this one runs and returns the Frame.
		/// </summary>
		public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

		/// <summary>
		/// Forwards straight to the widget's own Visible flag with no cached copy, so setting it
		/// here and setting it on It have the same effect.
		/// </summary>
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		/// <summary>
		/// The id strings for every child the constructor looks up. The constructor repeats the
		/// same literals instead of using these constants, so renaming a node in the scene means
		/// editing both places.
		/// </summary>
		public static class Ids
		{
			public const string GoalsListGroup = "@GoalsListGroup";
			public const string BtnAnywhereBlocker = "@BtnAnywhereBlocker";
			public const string BtnAnywhere = "@BtnAnywhere";
			public const string GoalsList = "@GoalsList";
			public const string BtnJournal = "@BtnJournal";
			public const string BtnRavenRoom = "@BtnRavenRoom";
			public const string BtnClose = "@BtnClose";
			public const string NextGroup = "@NextGroup";
			public const string PrevGroup = "@PrevGroup";
			public const string Goal = "@Goal";
			public const string BtnNext = "@BtnNext";
			public const string BtnPrev = "@BtnPrev";
			/// <summary>
			/// In this file, every id with a "&gt;" prefix names a wrapper that looks up children
			/// of its own. Every id with "@" names a leaf wrapper that only holds its widget.
			/// </summary>
			public const string Thumbs = ">Thumbs";
			public const string Map_A = ">Map_A";
			public const string Map_B = ">Map_B";
			public const string Map_C = ">Map_C";
		}

		/// <summary>
		/// Loads the scene and resolves all sixteen direct children in one pass. Constructing a Map
		/// also constructs the whole subtree beneath Thumbs and Map_A/B/C, so one new Map()
		/// performs every lookup in this file.
		/// </summary>
		public Map()
		{
			// Must run first: every lookup below goes through Widget, which is set only here.
			Widget = new Lime.Frame("Shell/Map.scene");

			// Each indexer lookup uses the child's id string, and the result is passed unchecked
			// to the wrapper constructor. A wrong id shows up when the wrapper is later used, not
			// at this point.
			_GoalsListGroup = new GoalsListGroup(Widget["@GoalsListGroup"]);
			_BtnAnywhereBlocker = new BtnAnywhereBlocker(Widget["@BtnAnywhereBlocker"]);
			_BtnAnywhere = new BtnAnywhere(Widget["@BtnAnywhere"]);
			_GoalsList = new GoalsList(Widget["@GoalsList"]);
			_BtnJournal = new BtnJournal(Widget["@BtnJournal"]);
			_BtnRavenRoom = new BtnRavenRoom(Widget["@BtnRavenRoom"]);
			_BtnClose = new BtnClose(Widget["@BtnClose"]);
			_NextGroup = new NextGroup(Widget["@NextGroup"]);
			_PrevGroup = new PrevGroup(Widget["@PrevGroup"]);
			_Goal = new Goal(Widget["@Goal"]);
			_BtnNext = new BtnNext(Widget["@BtnNext"]);
			_BtnPrev = new BtnPrev(Widget["@BtnPrev"]);
			// These four constructors descend further. For example, new Map_B(Widget[">Map_B"])
			// goes on to resolve ">Bullets", which in turn resolves "@B12" through "@B01".
			// Map._Map_B._Bullets._B09 is therefore fully wired once this line finishes.
			_Thumbs = new Thumbs(Widget[">Thumbs"]);
			_Map_A = new Map_A(Widget[">Map_A"]);
			_Map_B = new Map_B(Widget[">Map_B"]);
			_Map_C = new Map_C(Widget[">Map_C"]);
		}

		/// <summary>
		/// Starts the root's "Show" animation and returns the same Frame that It returns. The
		/// return value lets a caller keep working on the frame in the same expression.
		/// </summary>
		public Lime.Frame RunAnimationShow()
		{
			Widget.RunAnimation("Show");
			// The cast succeeds only if the scene root really is a Lime.Frame. Otherwise it throws
			// InvalidCastException.
			return (Lime.Frame)Widget;
		}

		/// <summary>
		/// Counterpart of RunAnimationShow, using the "Hide" marker. Nothing here changes Visible,
		/// so whether the frame stays visible after this animation depends on the animation itself.
		/// </summary>
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Lime.Frame)Widget;
		}

		/// <summary>
		/// Holds three chapter frames. Their animation names line up one to one with the bullet ids
		/// under Map_A, Map_B and Map_C: A01–A04, the nine B ids, and C00.
		/// </summary>
		public class Thumbs : ParsedWidget
		{
			public readonly ChapterA _ChapterA;
			public readonly ChapterB _ChapterB;
			public readonly ChapterC _ChapterC;

			/// <summary>
			/// Same typed accessor pattern as Map.It, here for the Thumbs node found under
			/// "&gt;Thumbs".
			/// </summary>
			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public static class Ids
			{
				public const string ChapterA = "@ChapterA";
				public const string ChapterB = "@ChapterB";
				public const string ChapterC = "@ChapterC";
			}

			public Thumbs(Lime.Widget widget)
			{
				Widget = widget;

				_ChapterA = new ChapterA(Widget["@ChapterA"]);
				_ChapterB = new ChapterB(Widget["@ChapterB"]);
				_ChapterC = new ChapterC(Widget["@ChapterC"]);
			}

			/// <summary>
			/// Leaf wrapper for the chapter A thumbnail. Besides Idle it has one animation per
			/// bullet in Map_A.Bullets, named exactly like those bullets.
			/// </summary>
			public class ChapterA : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public ChapterA(Lime.Widget widget)
				{
					Widget = widget;
				}

				/// <summary>
				/// "Idle" is the one name that ChapterA, ChapterB and ChapterC all share, so code
				/// that resets every chapter can call it on each of the three.
				/// </summary>
				public Lime.Frame RunAnimationIdle()
				{
					Widget.RunAnimation("Idle");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "A01" matches Map_A.Bullets.A01 by name, so callers can turn a bullet id into
				/// the matching thumbnail animation with a plain string.
				/// </summary>
				public Lime.Frame RunAnimationA01()
				{
					Widget.RunAnimation("A01");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "A02", paired with the A02 bullet.
				/// </summary>
				public Lime.Frame RunAnimationA02()
				{
					Widget.RunAnimation("A02");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "A03", paired with the A03 bullet, which Map_A.Bullets lists first.
				/// </summary>
				public Lime.Frame RunAnimationA03()
				{
					Widget.RunAnimation("A03");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "A04", the last of the four chapter A entries.
				/// </summary>
				public Lime.Frame RunAnimationA04()
				{
					Widget.RunAnimation("A04");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Chapter B thumbnail. Its nine id-named animations are B01, B03, B04, B05, B09, B12,
			/// B14, B17 and B19, the same set as Map_B.Bullets. The numbering has gaps, so code
			/// that steps through numbers in a loop would ask for names this class does not have.
			/// </summary>
			public class ChapterB : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public ChapterB(Lime.Widget widget)
				{
					Widget = widget;
				}

				/// <summary>
				/// Shared idle state, the same as in ChapterA and ChapterC.
				/// </summary>
				public Lime.Frame RunAnimationIdle()
				{
					Widget.RunAnimation("Idle");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "B01", the lowest B id and the last one Map_B.Bullets declares.
				/// </summary>
				public Lime.Frame RunAnimationB01()
				{
					Widget.RunAnimation("B01");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "B03". There is no B02, so B01 is followed directly by B03.
				/// </summary>
				public Lime.Frame RunAnimationB03()
				{
					Widget.RunAnimation("B03");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationB04()
				{
					Widget.RunAnimation("B04");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationB05()
				{
					Widget.RunAnimation("B05");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "B09", paired with Map_B.Bullets.B09.
				/// </summary>
				public Lime.Frame RunAnimationB09()
				{
					Widget.RunAnimation("B09");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationB12()
				{
					Widget.RunAnimation("B12");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationB14()
				{
					Widget.RunAnimation("B14");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "B17", paired with Map_B.Bullets.B17.
				/// </summary>
				public Lime.Frame RunAnimationB17()
				{
					Widget.RunAnimation("B17");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "B19", the highest B id here.
				/// </summary>
				public Lime.Frame RunAnimationB19()
				{
					Widget.RunAnimation("B19");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Chapter C thumbnail, with one id animation that matches the single bullet under
			/// Map_C.
			/// </summary>
			public class ChapterC : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public ChapterC(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationIdle()
				{
					Widget.RunAnimation("Idle");
					return (Lime.Frame)Widget;
				}

				/// <summary>
				/// "C00" starts at zero, unlike the A and B ids, which start at 01.
				/// </summary>
				public Lime.Frame RunAnimationC00()
				{
					Widget.RunAnimation("C00");
					return (Lime.Frame)Widget;
				}
			}
		}

		/// <summary>
		/// Chapter A map page. It shares seven page-level animation names with Map_B and Map_C
		/// (Show, FlipFront, FlippedFront, FlipBack, ShowFlip, HideFlip, Hide), so code that
		/// switches pages can drive any of the three the same way.
		/// </summary>
		public class Map_A : ParsedWidget
		{
			/// <summary>
			/// Five leaf parts plus the Bullets container. Raven, Foyer, RavenRoom and PlayerStudy
			/// offer Def and Hide, and Stairs offers Def and Show.
			/// </summary>
			public readonly Raven _Raven;
			public readonly Foyer _Foyer;
			public readonly Stairs _Stairs;
			public readonly RavenRoom _RavenRoom;
			public readonly PlayerStudy _PlayerStudy;
			public readonly Bullets _Bullets;

			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public static class Ids
			{
				public const string Raven = "@Raven";
				public const string Foyer = "@Foyer";
				public const string Stairs = "@Stairs";
				public const string RavenRoom = "@RavenRoom";
				public const string PlayerStudy = "@PlayerStudy";
				public const string Bullets = ">Bullets";
			}

			/// <summary>
			/// Receives the "&gt;Map_A" node from Map and resolves its six children beneath it. The
			/// Bullets subtree is built last and resolves its own four ids.
			/// </summary>
			public Map_A(Lime.Widget widget)
			{
				Widget = widget;

				_Raven = new Raven(Widget["@Raven"]);
				_Foyer = new Foyer(Widget["@Foyer"]);
				_Stairs = new Stairs(Widget["@Stairs"]);
				_RavenRoom = new RavenRoom(Widget["@RavenRoom"]);
				_PlayerStudy = new PlayerStudy(Widget["@PlayerStudy"]);
				_Bullets = new Bullets(Widget[">Bullets"]);
			}

			/// <summary>
			/// Page-level "Show". It acts on this page's frame only; the root Map frame has a
			/// separate Show.
			/// </summary>
			public Lime.Frame RunAnimationShow()
			{
				Widget.RunAnimation("Show");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// FlipFront, FlippedFront and FlipBack are separate markers, so a caller picks which
			/// one to run. Nothing in this class tracks which state the page is currently in.
			/// </summary>
			public Lime.Frame RunAnimationFlipFront()
			{
				Widget.RunAnimation("FlipFront");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// "FlippedFront" is a separate marker from "FlipFront", so a caller can choose either
			/// one without any check here.
			/// </summary>
			public Lime.Frame RunAnimationFlippedFront()
			{
				Widget.RunAnimation("FlippedFront");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationFlipBack()
			{
				Widget.RunAnimation("FlipBack");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// "ShowFlip" and "HideFlip" are separate markers from Show and Hide. Each method
			/// starts exactly the one it names.
			/// </summary>
			public Lime.Frame RunAnimationShowFlip()
			{
				Widget.RunAnimation("ShowFlip");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationHideFlip()
			{
				Widget.RunAnimation("HideFlip");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// Page-level "Hide". Like the other methods, it leaves Visible unchanged.
			/// </summary>
			public Lime.Frame RunAnimationHide()
			{
				Widget.RunAnimation("Hide");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// Container for the chapter A bullets. Each bullet exposes the same four states: None,
			/// Def, CurrentActivity and Locked.
			/// </summary>
			public class Bullets : ParsedWidget
			{
				/// <summary>
				/// Declared in the order A03, A04, A02, A01 rather than numerically. Field order
				/// has no effect on the lookups, which are by id.
				/// </summary>
				public readonly A03 _A03;
				public readonly A04 _A04;
				public readonly A02 _A02;
				public readonly A01 _A01;

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public static class Ids
				{
					public const string A03 = "@A03";
					public const string A04 = "@A04";
					public const string A02 = "@A02";
					public const string A01 = "@A01";
				}

				/// <summary>
				/// Resolves the four bullet nodes under "&gt;Bullets" in the same order as the
				/// fields.
				/// </summary>
				public Bullets(Lime.Widget widget)
				{
					Widget = widget;

					_A03 = new A03(Widget["@A03"]);
					_A04 = new A04(Widget["@A04"]);
					_A02 = new A02(Widget["@A02"]);
					_A01 = new A01(Widget["@A01"]);
				}

				/// <summary>
				/// Bullet A03. Each of its four methods starts the matching animation on this
				/// bullet's widget only; nothing turns off a state set earlier on another bullet.
				/// </summary>
				public class A03 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public A03(Lime.Widget widget)
					{
						Widget = widget;
					}

					/// <summary>
					/// "None" is one of four state names shared by every bullet class in the A, B
					/// and C pages.
					/// </summary>
					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					/// <summary>
					/// "Def" is one of the four shared bullet state names.
					/// </summary>
					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					/// <summary>
					/// "CurrentActivity" is a per-bullet marker. Nothing in this file stops two
					/// bullets from being in this state at once; that is up to the caller.
					/// </summary>
					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					/// <summary>
					/// "Locked" is the fourth shared state name.
					/// </summary>
					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet A04, with the same four states and the same behaviour as A03.
				/// </summary>
				public class A04 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public A04(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet A02, the same shape as the other A bullets.
				/// </summary>
				public class A02 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public A02(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet A01, declared last in Bullets but the first id in ChapterA's animation
				/// list.
				/// </summary>
				public class A01 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public A01(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}
			}

			/// <summary>
			/// Leaf part of page A with a default state and a hide animation.
			/// </summary>
			public class Raven : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Raven(Lime.Widget widget)
				{
					Widget = widget;
				}

				/// <summary>
				/// "Def" is the resting state name that every leaf part on pages A and B offers.
				/// </summary>
				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Map_A.Foyer is a separate nested type from Map_B.Foyer, even though both have the
			/// same members. Code elsewhere has to name the enclosing page to pick one.
			/// </summary>
			public class Foyer : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Foyer(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Stairs offers Show instead of Hide, unlike its four sibling parts on page A.
			/// </summary>
			public class Stairs : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Stairs(Lime.Widget widget)
				{
					Widget = widget;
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
			}

			public class RavenRoom : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public RavenRoom(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Last of the page A leaf parts, with Def and Hide.
			/// </summary>
			public class PlayerStudy : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public PlayerStudy(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}
		}

		/// <summary>
		/// Chapter B map page, the largest wrapper here, with eighteen children. It shares the
		/// seven page animation names with Map_A and Map_C.
		/// </summary>
		public class Map_B : ParsedWidget
		{
			/// <summary>
			/// Most of these parts offer Def plus one other animation. Vane, DrawMarks, Wheel and
			/// Statue offer more than one alternative to Def.
			/// </summary>
			public readonly WarningZoneGroup _WarningZoneGroup;
			public readonly Trap _Trap;
			public readonly Arrow _Arrow;
			public readonly Vane _Vane;
			/// <summary>
			/// Holds Map_B.Foyer, the type nested in this class, not Map_A.Foyer.
			/// </summary>
			public readonly Foyer _Foyer;
			public readonly Guardian _Guardian;
			public readonly Bookcase _Bookcase;
			public readonly Cellar _Cellar;
			public readonly Museum _Museum;
			public readonly DrawMarks _DrawMarks;
			public readonly WaterfallCross _WaterfallCross;
			public readonly Wheel _Wheel;
			public readonly Shed _Shed;
			public readonly Pazl _Pazl;
			public readonly Statue _Statue;
			public readonly BogeyGroup _BogeyGroup;
			public readonly Sail _Sail;
			public readonly Bullets _Bullets;

			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			/// <summary>
			/// Ids resolved under "&gt;Map_B". Only Bullets uses the "&gt;" prefix, and it is the
			/// only child here with children of its own.
			/// </summary>
			public static class Ids
			{
				public const string WarningZoneGroup = "@WarningZoneGroup";
				public const string Trap = "@Trap";
				public const string Arrow = "@Arrow";
				public const string Vane = "@Vane";
				public const string Foyer = "@Foyer";
				public const string Guardian = "@Guardian";
				public const string Bookcase = "@Bookcase";
				public const string Cellar = "@Cellar";
				public const string Museum = "@Museum";
				public const string DrawMarks = "@DrawMarks";
				public const string WaterfallCross = "@WaterfallCross";
				public const string Wheel = "@Wheel";
				public const string Shed = "@Shed";
				public const string Pazl = "@Pazl";
				public const string Statue = "@Statue";
				public const string BogeyGroup = "@BogeyGroup";
				public const string Sail = "@Sail";
				public const string Bullets = ">Bullets";
			}

			/// <summary>
			/// Sets Widget first, then resolves all eighteen children in declaration order. Bullets
			/// comes last and builds its nine bullet wrappers during this call.
			/// </summary>
			public Map_B(Lime.Widget widget)
			{
				Widget = widget;

				_WarningZoneGroup = new WarningZoneGroup(Widget["@WarningZoneGroup"]);
				_Trap = new Trap(Widget["@Trap"]);
				_Arrow = new Arrow(Widget["@Arrow"]);
				_Vane = new Vane(Widget["@Vane"]);
				_Foyer = new Foyer(Widget["@Foyer"]);
				_Guardian = new Guardian(Widget["@Guardian"]);
				_Bookcase = new Bookcase(Widget["@Bookcase"]);
				_Cellar = new Cellar(Widget["@Cellar"]);
				_Museum = new Museum(Widget["@Museum"]);
				_DrawMarks = new DrawMarks(Widget["@DrawMarks"]);
				_WaterfallCross = new WaterfallCross(Widget["@WaterfallCross"]);
				_Wheel = new Wheel(Widget["@Wheel"]);
				_Shed = new Shed(Widget["@Shed"]);
				_Pazl = new Pazl(Widget["@Pazl"]);
				_Statue = new Statue(Widget["@Statue"]);
				_BogeyGroup = new BogeyGroup(Widget["@BogeyGroup"]);
				_Sail = new Sail(Widget["@Sail"]);
				_Bullets = new Bullets(Widget[">Bullets"]);
			}

			/// <summary>
			/// Same page-level "Show" as on Map_A and Map_C, running on the "&gt;Map_B" frame.
			/// </summary>
			public Lime.Frame RunAnimationShow()
			{
				Widget.RunAnimation("Show");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// "FlipFront" on this page's frame, one of the seven names shared with Map_A and
			/// Map_C.
			/// </summary>
			public Lime.Frame RunAnimationFlipFront()
			{
				Widget.RunAnimation("FlipFront");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationFlippedFront()
			{
				Widget.RunAnimation("FlippedFront");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationFlipBack()
			{
				Widget.RunAnimation("FlipBack");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// "ShowFlip" on this page's frame, one of the seven shared page names.
			/// </summary>
			public Lime.Frame RunAnimationShowFlip()
			{
				Widget.RunAnimation("ShowFlip");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationHideFlip()
			{
				Widget.RunAnimation("HideFlip");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// "Hide" on this page's frame. Visible is not touched.
			/// </summary>
			public Lime.Frame RunAnimationHide()
			{
				Widget.RunAnimation("Hide");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// Container for the nine chapter B bullets. Its ids match ChapterB's animation names
			/// one to one.
			/// </summary>
			public class Bullets : ParsedWidget
			{
				/// <summary>
				/// Declared in the order B12, B09, B05, B04, B03, B17, B19, B14, B01. The order is
				/// not numeric, and lookups are by id, so it has no effect.
				/// </summary>
				public readonly B12 _B12;
				public readonly B09 _B09;
				public readonly B05 _B05;
				public readonly B04 _B04;
				public readonly B03 _B03;
				public readonly B17 _B17;
				public readonly B19 _B19;
				public readonly B14 _B14;
				public readonly B01 _B01;

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public static class Ids
				{
					public const string B12 = "@B12";
					public const string B09 = "@B09";
					public const string B05 = "@B05";
					public const string B04 = "@B04";
					public const string B03 = "@B03";
					public const string B17 = "@B17";
					public const string B19 = "@B19";
					public const string B14 = "@B14";
					public const string B01 = "@B01";
				}

				/// <summary>
				/// Resolves each bullet id under "&gt;Bullets" inside the "&gt;Map_B" node.
				/// </summary>
				public Bullets(Lime.Widget widget)
				{
					Widget = widget;

					_B12 = new B12(Widget["@B12"]);
					_B09 = new B09(Widget["@B09"]);
					_B05 = new B05(Widget["@B05"]);
					_B04 = new B04(Widget["@B04"]);
					_B03 = new B03(Widget["@B03"]);
					_B17 = new B17(Widget["@B17"]);
					_B19 = new B19(Widget["@B19"]);
					_B14 = new B14(Widget["@B14"]);
					_B01 = new B01(Widget["@B01"]);
				}

				/// <summary>
				/// Bullet B12, with the four shared bullet states.
				/// </summary>
				public class B12 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B12(Lime.Widget widget)
					{
						Widget = widget;
					}

					/// <summary>
					/// "None" on B12 only; the other bullets are not affected.
					/// </summary>
					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					/// <summary>
					/// Marks B12 as the current activity. Clearing the previous bullet is left to
					/// the caller.
					/// </summary>
					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B09, matching ChapterB.RunAnimationB09 by name.
				/// </summary>
				public class B09 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B09(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B05, the same four states.
				/// </summary>
				public class B05 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B05(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B04, the same four states.
				/// </summary>
				public class B04 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B04(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B03, the same four states.
				/// </summary>
				public class B03 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B03(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B17, the same four states.
				/// </summary>
				public class B17 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B17(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B19, the highest B id.
				/// </summary>
				public class B19 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B19(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B14, the same four states.
				/// </summary>
				public class B14 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B14(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}

				/// <summary>
				/// Bullet B01, declared last but the lowest B id.
				/// </summary>
				public class B01 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public B01(Lime.Widget widget)
					{
						Widget = widget;
					}

					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}
			}

			/// <summary>
			/// Page B part whose alternative to Def is named "Pegs" rather than Show or Hide.
			/// </summary>
			public class WarningZoneGroup : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public WarningZoneGroup(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationPegs()
				{
					Widget.RunAnimation("Pegs");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Page B part with Def and Show. Arrow, Guardian, Pazl and Sail use the same pair.
			/// </summary>
			public class Trap : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Trap(Lime.Widget widget)
				{
					Widget = widget;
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
			}

			/// <summary>
			/// Same Def and Show pair as Trap.
			/// </summary>
			public class Arrow : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Arrow(Lime.Widget widget)
				{
					Widget = widget;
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
			}

			/// <summary>
			/// Has three animation names: Def, Slope and Down. The method called decides which one
			/// plays; this class keeps no record of the last one.
			/// </summary>
			public class Vane : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Vane(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationSlope()
				{
					Widget.RunAnimation("Slope");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationDown()
				{
					Widget.RunAnimation("Down");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Page B's own Foyer type. Its members match Map_A.Foyer, but the two are not
			/// interchangeable types.
			/// </summary>
			public class Foyer : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Foyer(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Def and Show, the same pattern as Trap.
			/// </summary>
			public class Guardian : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Guardian(Lime.Widget widget)
				{
					Widget = widget;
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
			}

			/// <summary>
			/// Uses "Move" as its only alternative to Def.
			/// </summary>
			public class Bookcase : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Bookcase(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationMove()
				{
					Widget.RunAnimation("Move");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Def and Hide.
			/// </summary>
			public class Cellar : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Cellar(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Def and Hide, the same as Cellar and Shed.
			/// </summary>
			public class Museum : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Museum(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Has four animation names: Def, River, Wharf and Backyard. Each method starts exactly
			/// one of them on this part's frame.
			/// </summary>
			public class DrawMarks : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public DrawMarks(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationRiver()
				{
					Widget.RunAnimation("River");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationWharf()
				{
					Widget.RunAnimation("Wharf");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationBackyard()
				{
					Widget.RunAnimation("Backyard");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Uses "Open" as its alternative to Def.
			/// </summary>
			public class WaterfallCross : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public WaterfallCross(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationOpen()
				{
					Widget.RunAnimation("Open");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Has three names: Def, Garbage and Water.
			/// </summary>
			public class Wheel : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Wheel(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationGarbage()
				{
					Widget.RunAnimation("Garbage");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationWater()
				{
					Widget.RunAnimation("Water");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Def and Hide.
			/// </summary>
			public class Shed : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Shed(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationHide()
				{
					Widget.RunAnimation("Hide");
					return (Lime.Frame)Widget;
				}
			}

			public class Pazl : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Pazl(Lime.Widget widget)
				{
					Widget = widget;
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
			}

			/// <summary>
			/// Has three names: Def, Left and Right.
			/// </summary>
			public class Statue : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Statue(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationLeft()
				{
					Widget.RunAnimation("Left");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationRight()
				{
					Widget.RunAnimation("Right");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Uses "Down" as its alternative to Def, a name it shares with Vane.
			/// </summary>
			public class BogeyGroup : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public BogeyGroup(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationDef()
				{
					Widget.RunAnimation("Def");
					return (Lime.Frame)Widget;
				}

				public Lime.Frame RunAnimationDown()
				{
					Widget.RunAnimation("Down");
					return (Lime.Frame)Widget;
				}
			}

			/// <summary>
			/// Def and Show.
			/// </summary>
			public class Sail : ParsedWidget
			{

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public Sail(Lime.Widget widget)
				{
					Widget = widget;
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
			}
		}

		/// <summary>
		/// Chapter C map page. It has only the Bullets child, but otherwise offers the same seven
		/// page animations as Map_A and Map_B.
		/// </summary>
		public class Map_C : ParsedWidget
		{
			public readonly Bullets _Bullets;

			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public static class Ids
			{
				public const string Bullets = ">Bullets";
			}

			/// <summary>
			/// Resolves "&gt;Bullets" immediately after storing the "&gt;Map_C" node.
			/// </summary>
			public Map_C(Lime.Widget widget)
			{
				Widget = widget;

				_Bullets = new Bullets(Widget[">Bullets"]);
			}

			/// <summary>
			/// "Show" on the "&gt;Map_C" frame.
			/// </summary>
			public Lime.Frame RunAnimationShow()
			{
				Widget.RunAnimation("Show");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationFlipFront()
			{
				Widget.RunAnimation("FlipFront");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationFlippedFront()
			{
				Widget.RunAnimation("FlippedFront");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// "FlipBack" on the "&gt;Map_C" frame.
			/// </summary>
			public Lime.Frame RunAnimationFlipBack()
			{
				Widget.RunAnimation("FlipBack");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationShowFlip()
			{
				Widget.RunAnimation("ShowFlip");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationHideFlip()
			{
				Widget.RunAnimation("HideFlip");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationHide()
			{
				Widget.RunAnimation("Hide");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// Single-bullet container. Its one id, C00, matches ChapterC's only id animation.
			/// </summary>
			public class Bullets : ParsedWidget
			{
				public readonly C00 _C00;

				public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

				public static class Ids
				{
					public const string C00 = "@C00";
				}

				public Bullets(Lime.Widget widget)
				{
					Widget = widget;

					_C00 = new C00(Widget["@C00"]);
				}

				/// <summary>
				/// Bullet C00, with the same four states as the A and B bullets.
				/// </summary>
				public class C00 : ParsedWidget
				{

					public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

					public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

					public C00(Lime.Widget widget)
					{
						Widget = widget;
					}

					/// <summary>
					/// "None" state for C00.
					/// </summary>
					public Lime.Frame RunAnimationNone()
					{
						Widget.RunAnimation("None");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationDef()
					{
						Widget.RunAnimation("Def");
						return (Lime.Frame)Widget;
					}

					/// <summary>
					/// "CurrentActivity" for C00.
					/// </summary>
					public Lime.Frame RunAnimationCurrentActivity()
					{
						Widget.RunAnimation("CurrentActivity");
						return (Lime.Frame)Widget;
					}

					public Lime.Frame RunAnimationLocked()
					{
						Widget.RunAnimation("Locked");
						return (Lime.Frame)Widget;
					}
				}
			}
		}

		/// <summary>
		/// Frame that wraps the goals area, with Show and Hide only. The text itself is reached
		/// through the separate GoalsList and Goal wrappers.
		/// </summary>
		public class GoalsListGroup : ParsedWidget
		{

			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public GoalsListGroup(Lime.Widget widget)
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

		/// <summary>
		/// Button-type wrapper. Its It and RunAnimation methods return Lime.Button, so the cast
		/// throws if the scene node is not a Button.
		/// </summary>
		public class BtnAnywhereBlocker : ParsedWidget
		{

			public new Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnAnywhereBlocker(Lime.Widget widget)
			{
				Widget = widget;
			}

			/// <summary>
			/// "Normal", "Focus", "Press" and "Release" are the four state names that every button
			/// wrapper in this file exposes.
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
		/// A second full-button wrapper, looked up separately from BtnAnywhereBlocker under its own
		/// id.
		/// </summary>
		public class BtnAnywhere : ParsedWidget
		{

			/// <summary>
			/// Returns the button itself, so callers can reach Button members directly.
			/// </summary>
			public new Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnAnywhere(Lime.Widget widget)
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

		public class GoalsList : ParsedWidget
		{

			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public GoalsList(Lime.Widget widget)
			{
				Widget = widget;
			}
		}

		public class BtnJournal : ParsedWidget
		{

			public new Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnJournal(Lime.Widget widget)
			{
				Widget = widget;
			}

			/// <summary>
			/// Runs "Normal" on this button only.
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

		public class BtnRavenRoom : ParsedWidget
		{

			public new Lime.Button It { get { return (Lime.Button)Widget; } }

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
		}

		/// <summary>
		/// Button wrapper with the four shared button states.
		/// </summary>
		public class BtnClose : ParsedWidget
		{

			public new Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnClose(Lime.Widget widget)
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
		/// Frame with five states: Def, Show, Showed, Hide and Hided. PrevGroup has the same names,
		/// so code can drive both the same way.
		/// </summary>
		public class NextGroup : ParsedWidget
		{

			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public NextGroup(Lime.Widget widget)
			{
				Widget = widget;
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

			/// <summary>
			/// "Showed" is a separate marker from "Show". Calling one never calls the other.
			/// </summary>
			public Lime.Frame RunAnimationShowed()
			{
				Widget.RunAnimation("Showed");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationHide()
			{
				Widget.RunAnimation("Hide");
				return (Lime.Frame)Widget;
			}

			/// <summary>
			/// "Hided" is likewise separate from "Hide".
			/// </summary>
			public Lime.Frame RunAnimationHided()
			{
				Widget.RunAnimation("Hided");
				return (Lime.Frame)Widget;
			}
		}

		public class PrevGroup : ParsedWidget
		{

			public new Lime.Frame It { get { return (Lime.Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public PrevGroup(Lime.Widget widget)
			{
				Widget = widget;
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

			public Lime.Frame RunAnimationShowed()
			{
				Widget.RunAnimation("Showed");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationHide()
			{
				Widget.RunAnimation("Hide");
				return (Lime.Frame)Widget;
			}

			public Lime.Frame RunAnimationHided()
			{
				Widget.RunAnimation("Hided");
				return (Lime.Frame)Widget;
			}
		}

		/// <summary>
		/// Text wrapper with no animations. Goal text is reached through It.
		/// </summary>
		public class Goal : ParsedWidget
		{

			public new Lime.RichText It { get { return (Lime.RichText)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public Goal(Lime.Widget widget)
			{
				Widget = widget;
			}
		}

		/// <summary>
		/// Button for the forward step, separate from the NextGroup frame.
		/// </summary>
		public class BtnNext : ParsedWidget
		{

			public new Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnNext(Lime.Widget widget)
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
		/// Button for the backward step, separate from the PrevGroup frame, with the same four
		/// states as every other button here.
		/// </summary>
		public class BtnPrev : ParsedWidget
		{

			public new Lime.Button It { get { return (Lime.Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

			public BtnPrev(Lime.Widget widget)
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
	}
}
