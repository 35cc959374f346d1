/*
 * Wraps the coin meter shell scene. The constructor loads the Frame, then looks up three named
 * children and wraps each in a nested ParsedWidget, so the wrappers hold widgets from the parent
 * scene rather than loading their own. The root offers seven named animations and CoinMeterAni
 * offers three more; each starts the animation on its own widget and returns that widget cast to
 * Frame. The Button and RichText wrappers give only typed access and visibility.
 */
using Lime;

namespace MM6.Scenes
{
	public class CoinMeter : ParsedWidget
	{
		/// <summary>
		/// These names are passed to the widget indexer exactly as written, including the leading @
		/// character.
		/// </summary>
		public static class Ids
		{
			public const string CoinMeterAni = "@CoinMeterAni";
			public const string BtnCoinMeter = "@BtnCoinMeter";
			public const string Collected = "@Collected";
		}
		public readonly CoinMeterAni _CoinMeterAni;
		public readonly BtnCoinMeter _BtnCoinMeter;
		public readonly Collected _Collected;

		public Frame It { get { return (Frame)Widget; } }

		public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
		public CoinMeter()
		{
			Widget = new Frame("Shell/CoinMeter.scene");
			// This must run after Widget is assigned, since each lookup indexes into the freshly
			// loaded Frame. Each child wrapper keeps the widget that the lookup returned.
			_CoinMeterAni = new CoinMeterAni(Widget[Ids.CoinMeterAni]);
			_BtnCoinMeter = new BtnCoinMeter(Widget[Ids.BtnCoinMeter]);
			_Collected = new Collected(Widget[Ids.Collected]);
		}

		public class CoinMeterAni : ParsedWidget
		{
			public Frame It { get { return (Frame)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public CoinMeterAni(Widget widget)
			{
				Widget = widget;
			}

			public Frame RunAnimationStart()
			{
				Widget.RunAnimation("Start");
				return (Frame)Widget;
			}

			public Frame RunAnimationSpend()
			{
				Widget.RunAnimation("Spend");
				return (Frame)Widget;
			}

			public Frame RunAnimationChangeValueHere()
			{
				Widget.RunAnimation("ChangeValueHere");
				return (Frame)Widget;
			}
		}

		public class BtnCoinMeter : ParsedWidget
		{
			public Button It { get { return (Button)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnCoinMeter(Widget widget)
			{
				Widget = widget;
			}

		}

		public class Collected : ParsedWidget
		{
			public RichText It { get { return (RichText)Widget; } }

			public bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public Collected(Widget widget)
			{
				Widget = widget;
			}

		}


		public Frame RunAnimationDef()
		{
			Widget.RunAnimation("Def");
			return (Frame)Widget;
		}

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

		public Frame RunAnimationSpendSomeCoins()
		{
			Widget.RunAnimation("SpendSomeCoins");
			return (Frame)Widget;
		}

		public Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return (Frame)Widget;
		}

		public Frame RunAnimationHidden()
		{
			Widget.RunAnimation("Hidden");
			return (Frame)Widget;
		}

		public Frame RunAnimationHideFast()
		{
			Widget.RunAnimation("HideFast");
			return (Frame)Widget;
		}
	}
}
