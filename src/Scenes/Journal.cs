/*
 * Wraps the journal scene as a tree of typed wrappers. The constructor loads the scene into a
 * frame and wraps eleven children found by id. The Entries wrapper in turn wraps seven of its own
 * children, and one of them, Container, wraps two more. Each wrapper stores the widget it is
 * given, casts it on demand in It to the expected Frame, Button or Spline type, forwards Visible,
 * and exposes RunAnimation methods that start a fixed animation and return the cast widget.
 * Construction runs top-down, so every lookup happens on a widget its parent has already stored.
 */
namespace MM6.Scenes
{
	public class Journal : ParsedWidget
	{
		/// <summary>
		/// Set once in the constructor, in the same order as declared here, and read-only
		/// afterwards.
		/// </summary>
		public readonly Journal.BtnAnywhereBlocker _BtnAnywhereBlocker;
		public readonly Journal.BtnAnywhere _BtnAnywhere;
		public readonly Journal.BtnClose _BtnClose;
		public readonly Journal.BtnMap _BtnMap;
		public readonly Journal.BtnRavenRoom _BtnRavenRoom;
		public readonly Journal.NextGroup _NextGroup;
		public readonly Journal.PrevGroup _PrevGroup;
		public readonly Journal.FlySpline _FlySpline;
		public readonly Journal.BtnNext _BtnNext;
		public readonly Journal.BtnPrev _BtnPrev;
		public readonly Journal.Entries _Entries;

		/// <summary>
		/// Keys for the root frame's indexer. Entries is the only key at this level that starts
		/// with '&gt;', and its wrapper is also the only one here that looks up children of its
		/// own; Container below follows the same pattern.
		/// </summary>
		public static class Ids
		{
			public const string BtnAnywhereBlocker = "@BtnAnywhereBlocker";
			public const string BtnAnywhere = "@BtnAnywhere";
			public const string BtnClose = "@BtnClose";
			public const string BtnMap = "@BtnMap";
			public const string BtnRavenRoom = "@BtnRavenRoom";
			public const string NextGroup = "@NextGroup";
			public const string PrevGroup = "@PrevGroup";
			public const string FlySpline = "@FlySpline";
			public const string BtnNext = "@BtnNext";
			public const string BtnPrev = "@BtnPrev";
			public const string Entries = ">Entries";
		}

		/// <summary>
		/// Casts on each read, which throws InvalidCastException if Widget is ever not a Frame.
		/// </summary>
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

		public Journal()
		{
			// The scene must be loaded first, because every lookup below indexes into Widget.
			Widget = new Lime.Frame("Shell/Journal.scene");
			_BtnAnywhereBlocker = new Journal.BtnAnywhereBlocker(Widget[Ids.BtnAnywhereBlocker]);
			_BtnAnywhere = new Journal.BtnAnywhere(Widget[Ids.BtnAnywhere]);
			_BtnClose = new Journal.BtnClose(Widget[Ids.BtnClose]);
			_BtnMap = new Journal.BtnMap(Widget[Ids.BtnMap]);
			_BtnRavenRoom = new Journal.BtnRavenRoom(Widget[Ids.BtnRavenRoom]);
			_NextGroup = new Journal.NextGroup(Widget[Ids.NextGroup]);
			_PrevGroup = new Journal.PrevGroup(Widget[Ids.PrevGroup]);
			_FlySpline = new Journal.FlySpline(Widget[Ids.FlySpline]);
			_BtnNext = new Journal.BtnNext(Widget[Ids.BtnNext]);
			_BtnPrev = new Journal.BtnPrev(Widget[Ids.BtnPrev]);
			// Entries is built last, and its constructor immediately runs seven further lookups
			// inside the widget found here, plus Container's two, so this one line builds the
			// whole Entries subtree.
			_Entries = new Journal.Entries(Widget[Ids.Entries]);
		}

		/// <summary>
		/// ShowFirstTime is a separate animation from Show. The class does not choose between them,
		/// so the caller decides which one to run on each opening.
		/// </summary>
		public Lime.Frame RunAnimationShowFirstTime() { Widget.RunAnimation("ShowFirstTime"); return (Lime.Frame)Widget; }
		public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
		public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame)Widget; }

		/// <summary>
		/// Groups the chapter headers, the entry wrappers and Container. Its ids are resolved
		/// against the Entries widget passed in, not against the root frame.
		/// </summary>
		public class Entries : ParsedWidget
		{
			public readonly Journal.Entries.Chapter_A _Chapter_A;
			public readonly Journal.Entries.Chapter_B _Chapter_B;
			public readonly Journal.Entries.EntryA01_StrangeDelivery _EntryA01_StrangeDelivery;
			public readonly Journal.Entries.EntryA01_CharlesWho _EntryA01_CharlesWho;
			public readonly Journal.Entries.EntryB01_DrawPicture _EntryB01_DrawPicture;
			public readonly Journal.Entries.EntryB02_TrapPath _EntryB02_TrapPath;
			public readonly Journal.Entries.Container _Container;

			/// <summary>
			/// Container is the only key here with the '&gt;' prefix, and it is the only child of
			/// Entries whose wrapper looks up children of its own.
			/// </summary>
			public static class Ids
			{
				public const string Chapter_A = "@Chapter_A";
				public const string Chapter_B = "@Chapter_B";
				public const string EntryA01_StrangeDelivery = "@EntryA01_StrangeDelivery";
				public const string EntryA01_CharlesWho = "@EntryA01_CharlesWho";
				public const string EntryB01_DrawPicture = "@EntryB01_DrawPicture";
				public const string EntryB02_TrapPath = "@EntryB02_TrapPath";
				public const string Container = ">Container";
			}

			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			/// <summary>
			/// Widget must be stored before the lookups that follow. Container is wrapped last, and
			/// its constructor then looks up Left and Right inside it.
			/// </summary>
			public Entries(Lime.Widget widget)
			{
				Widget = widget;
				_Chapter_A = new Journal.Entries.Chapter_A(Widget[Ids.Chapter_A]);
				_Chapter_B = new Journal.Entries.Chapter_B(Widget[Ids.Chapter_B]);
				_EntryA01_StrangeDelivery = new Journal.Entries.EntryA01_StrangeDelivery(Widget[Ids.EntryA01_StrangeDelivery]);
				_EntryA01_CharlesWho = new Journal.Entries.EntryA01_CharlesWho(Widget[Ids.EntryA01_CharlesWho]);
				_EntryB01_DrawPicture = new Journal.Entries.EntryB01_DrawPicture(Widget[Ids.EntryB01_DrawPicture]);
				_EntryB02_TrapPath = new Journal.Entries.EntryB02_TrapPath(Widget[Ids.EntryB02_TrapPath]);
				_Container = new Journal.Entries.Container(Widget[Ids.Container]);
			}

			/// <summary>
			/// Holds the two Frame children Left and Right. It has no animations of its own, only
			/// It, Visible and the two child wrappers.
			/// </summary>
			public class Container : ParsedWidget
			{
				public readonly Journal.Entries.Container.Left _Left;
				public readonly Journal.Entries.Container.Right _Right;

				public static class Ids
				{
					public const string Left = "@Left";
					public const string Right = "@Right";
				}

				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

				/// <summary>
				/// Both lookups index the container widget just stored, so Left and Right are
				/// resolved relative to it and not to Entries or the root.
				/// </summary>
				public Container(Lime.Widget widget)
				{
					Widget = widget;
					_Left = new Journal.Entries.Container.Left(Widget[Ids.Left]);
					_Right = new Journal.Entries.Container.Right(Widget[Ids.Right]);
				}

				/// <summary>
				/// A plain Frame wrapper with no animation methods, offering only typed access and
				/// visibility.
				/// </summary>
				public class Left : ParsedWidget
				{

					public Lime.Frame It { get { return (Lime.Frame)Widget; } }
					public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

					public Left(Lime.Widget widget)
					{
						Widget = widget;
					}
				}

				/// <summary>
				/// Mirrors Left, for the child under the Right key.
				/// </summary>
				public class Right : ParsedWidget
				{

					public Lime.Frame It { get { return (Lime.Frame)Widget; } }
					public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

					public Right(Lime.Widget widget)
					{
						Widget = widget;
					}
				}
			}

			/// <summary>
			/// Chapter_A and Chapter_B have no animations, so Visible is the only state they expose
			/// through the wrapper.
			/// </summary>
			public class Chapter_A : ParsedWidget
			{

				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

				public Chapter_A(Lime.Widget widget)
				{
					Widget = widget;
				}
			}

			public class Chapter_B : ParsedWidget
			{

				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

				public Chapter_B(Lime.Widget widget)
				{
					Widget = widget;
				}
			}

			/// <summary>
			/// Offers Show and Shown as two separate named animations. The wrapper does not track
			/// which one has run, so choosing between them is up to the caller.
			/// </summary>
			public class EntryA01_StrangeDelivery : ParsedWidget
			{

				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

				public EntryA01_StrangeDelivery(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
				public Lime.Frame RunAnimationShown() { Widget.RunAnimation("Shown"); return (Lime.Frame)Widget; }
			}

			/// <summary>
			/// Same Show and Shown pair as EntryA01_StrangeDelivery, bound to the child under its
			/// own key.
			/// </summary>
			public class EntryA01_CharlesWho : ParsedWidget
			{

				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

				public EntryA01_CharlesWho(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
				public Lime.Frame RunAnimationShown() { Widget.RunAnimation("Shown"); return (Lime.Frame)Widget; }
			}

			/// <summary>
			/// Same Show and Shown pair as the other entry wrappers, bound to the child under
			/// Ids.EntryB01_DrawPicture.
			/// </summary>
			public class EntryB01_DrawPicture : ParsedWidget
			{

				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

				public EntryB01_DrawPicture(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
				public Lime.Frame RunAnimationShown() { Widget.RunAnimation("Shown"); return (Lime.Frame)Widget; }
			}

			/// <summary>
			/// Same Show and Shown pair as the other entry wrappers, bound to the child under
			/// Ids.EntryB02_TrapPath.
			/// </summary>
			public class EntryB02_TrapPath : ParsedWidget
			{

				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

				public EntryB02_TrapPath(Lime.Widget widget)
				{
					Widget = widget;
				}

				public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
				public Lime.Frame RunAnimationShown() { Widget.RunAnimation("Shown"); return (Lime.Frame)Widget; }
			}
		}

		/// <summary>
		/// Every Button wrapper in this class offers the same four animations (Normal, Focus, Press
		/// and Release) and none has Disable. This one and BtnAnywhere are separate wrappers over
		/// separate children, even though their shape is identical.
		/// </summary>
		public class BtnAnywhereBlocker : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public BtnAnywhereBlocker(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Same four button animations as BtnAnywhereBlocker, bound to the child under
		/// Ids.BtnAnywhere.
		/// </summary>
		public class BtnAnywhere : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public BtnAnywhere(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// A distinct type from InGameMenu.BtnClose; the nested names match, but each one binds to
		/// a child in its own scene.
		/// </summary>
		public class BtnClose : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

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
		/// Same four button animations, bound to the child under Ids.BtnMap.
		/// </summary>
		public class BtnMap : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public BtnMap(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Same four button animations, bound to the child under Ids.BtnRavenRoom.
		/// </summary>
		public class BtnRavenRoom : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public BtnRavenRoom(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// NextGroup and PrevGroup are Frames, not Buttons, with Def, Show and Hide animations. Def
		/// is just one more named animation that the caller can run; the wrapper gives it no
		/// special role.
		/// </summary>
		public class NextGroup : ParsedWidget
		{

			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public NextGroup(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Frame RunAnimationDef() { Widget.RunAnimation("Def"); return (Lime.Frame)Widget; }
			public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
			public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame)Widget; }
		}

		/// <summary>
		/// Same three animations as NextGroup, bound to the child under Ids.PrevGroup.
		/// </summary>
		public class PrevGroup : ParsedWidget
		{

			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public PrevGroup(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Frame RunAnimationDef() { Widget.RunAnimation("Def"); return (Lime.Frame)Widget; }
			public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame)Widget; }
			public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame)Widget; }
		}

		/// <summary>
		/// The only Spline among these wrappers. It casts to Lime.Spline and offers no animations,
		/// so any use of the spline happens in the caller through It.
		/// </summary>
		public class FlySpline : ParsedWidget
		{

			public Lime.Spline It { get { return (Lime.Spline)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public FlySpline(Lime.Widget widget)
			{
				Widget = widget;
			}
		}

		/// <summary>
		/// BtnNext and BtnPrev share the four-animation button shape, and nothing in this class
		/// links them to NextGroup or PrevGroup.
		/// </summary>
		public class BtnNext : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public BtnNext(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
		}

		/// <summary>
		/// Same shape as BtnNext, bound to the child under Ids.BtnPrev.
		/// </summary>
		public class BtnPrev : ParsedWidget
		{

			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible ; } set { Widget.Visible = value; } }

			public BtnPrev(Lime.Widget widget)
			{
				Widget = widget;
			}

			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button)Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button)Widget; }
			/// <summary>
			/// Like every RunAnimation method here, this returns the cast widget after starting the
			/// animation, so a wrong widget type throws at this call.
			/// </summary>
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button)Widget; }
		}
	}
}
