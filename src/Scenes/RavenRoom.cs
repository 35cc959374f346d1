/*
 * Loads the Shell/RavenRoom scene and binds a close button, a location frame and a coin meter to
 * typed wrappers. The coin meter binds its own three children in its constructor, so the whole
 * tree is resolved when the RavenRoom object is constructed. The RunAnimation methods start the
 * named animation on their node and return it cast to that node's type for chaining.
 */
namespace MM6.Scenes
{
	public class RavenRoom : ParsedWidget
	{
		public Lime.Frame It { get { return (Lime.Frame)Widget; } }
		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public RavenRoom()
		{
			// Widget must be set first, because the child lookups below index into it.
			Widget = new Lime.Frame("Shell/RavenRoom.scene");
			_BtnClose = new BtnClose(Widget["@BtnClose"]);
			_Location = new Location(Widget["@Location"]);
			// Unlike the other ids, this one starts with ">" rather than "@"; the Ids class
			// repeats it exactly.
			_CoinMeter = new CoinMeter(Widget[">CoinMeter"]);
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
		public readonly CoinMeter _CoinMeter;
		public class CoinMeter : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			/// <summary>
			/// The passed widget is stored before the nested lookups, because they search within
			/// it.
			/// </summary>
			public CoinMeter(Lime.Widget widget)
			{
				Widget = widget;
				_CoinMeterAni = new CoinMeterAni(Widget["@CoinMeterAni"]);
				_BtnCoinMeter = new BtnCoinMeter(Widget["@BtnCoinMeter"]);
				_Collected = new Collected(Widget["@Collected"]);
			}
			/// <summary>
			/// Names like Show/Shown and Hide/Hidden/HideFast map one to one to animation names in
			/// the scene; a missing name is handled by Lime's RunAnimation.
			/// </summary>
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
			/// This child frame carries its own Start, Spend and ChangeValueHere animations,
			/// separate from the meter's.
			/// </summary>
			public readonly CoinMeterAni _CoinMeterAni;
			public class CoinMeterAni : ParsedWidget
			{
				public Lime.Frame It { get { return (Lime.Frame)Widget; } }
				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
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
			public readonly BtnCoinMeter _BtnCoinMeter;
			public class BtnCoinMeter : ParsedWidget
			{
				public Lime.Button It { get { return (Lime.Button)Widget; } }
				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
				public BtnCoinMeter(Lime.Widget widget)
				{
					Widget = widget;
				}
			}
			public readonly Collected _Collected;
			public class Collected : ParsedWidget
			{
				public Lime.RichText It { get { return (Lime.RichText)Widget; } }
				public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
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
		public readonly BtnClose _BtnClose;
		public class BtnClose : ParsedWidget
		{
			public Lime.Button It { get { return (Lime.Button)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnClose(Lime.Widget widget)
			{
				Widget = widget;
			}
			/// <summary>
			/// These methods return Lime.Button rather than Frame, matching the type of the node.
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
		public readonly Location _Location;
		public class Location : ParsedWidget
		{
			public Lime.Frame It { get { return (Lime.Frame)Widget; } }
			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public Location(Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		/// <summary>
		/// These strings must match the ones used in the RavenRoom constructor.
		/// </summary>
		public static class Ids
		{
			public const string BtnClose = "@BtnClose";
			public const string Location = "@Location";
			public const string CoinMeter = ">CoinMeter";
		}
	}
}
