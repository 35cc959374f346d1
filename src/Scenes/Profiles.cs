/*
 * Loads the Profiles shell scene into a Lime.Frame and wraps eight of its button children: five
 * player slots and the New, Delete and Ok buttons. The constructor looks up each child by its
 * @-prefixed name and passes the widget to a nested wrapper class. Each nested class then exposes
 * the button as a Lime.Button and runs its state animations by name. Callers reach the buttons
 * through the readonly fields, and the frame itself through It, Visible and the Show and Hide
 * animations.
 */
using Lime;
using Widget = Lime.Widget;

namespace MM6.Scenes
{
	public class Profiles : ParsedWidget
	{
		/// <summary>
		/// These strings equal the lookups in the constructor, including the @ prefix, which is
		/// part of each child's name in the scene.
		/// </summary>
		public static class Ids
		{
			public const string BtnPlayer01 = "@BtnPlayer01";
			public const string BtnPlayer02 = "@BtnPlayer02";
			public const string BtnPlayer03 = "@BtnPlayer03";
			public const string BtnPlayer04 = "@BtnPlayer04";
			public const string BtnPlayer05 = "@BtnPlayer05";
			public const string BtnNew = "@BtnNew";
			public const string BtnDelete = "@BtnDelete";
			public const string BtnOk = "@BtnOk";
		}
	
		/// <summary>
		/// Wraps a child widget that the constructor hands in. It never loads a scene itself, so it
		/// depends on Profiles having loaded one first.
		/// </summary>
		public class BtnPlayer01 : ParsedWidget
		{
			/// <summary>
			/// The cast is checked on each use, so a child that is not a Lime.Button throws only
			/// when It or a RunAnimation method is called.
			/// </summary>
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			/// <summary>
			/// The widget is stored as given; if the lookup returned null, every later call through
			/// this wrapper fails.
			/// </summary>
			public BtnPlayer01(Lime.Widget widget) { Widget = widget; }
			
			/// <summary>
			/// Each of the five methods starts one named button animation, and returns the button
			/// so calls can be chained.
			/// </summary>
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		public class BtnPlayer02 : ParsedWidget
		{
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnPlayer02(Lime.Widget widget) { Widget = widget; }
			
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		public class BtnPlayer03 : ParsedWidget
		{
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnPlayer03(Lime.Widget widget) { Widget = widget; }
			
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		public class BtnPlayer04 : ParsedWidget
		{
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnPlayer04(Lime.Widget widget) { Widget = widget; }
			
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		public class BtnPlayer05 : ParsedWidget
		{
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnPlayer05(Lime.Widget widget) { Widget = widget; }
			
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		public class BtnNew : ParsedWidget
		{
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnNew(Lime.Widget widget) { Widget = widget; }
			
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		public class BtnDelete : ParsedWidget
		{
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnDelete(Lime.Widget widget) { Widget = widget; }
			
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		public class BtnOk : ParsedWidget
		{
			public new Lime.Button It => (Lime.Button)Widget;
			public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }
			public BtnOk(Lime.Widget widget) { Widget = widget; }
			
			public Lime.Button RunAnimationNormal() { Widget.RunAnimation("Normal"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationFocus() { Widget.RunAnimation("Focus"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationPress() { Widget.RunAnimation("Press"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationRelease() { Widget.RunAnimation("Release"); return (Lime.Button) Widget; }
			public Lime.Button RunAnimationDisable() { Widget.RunAnimation("Disable"); return (Lime.Button) Widget; }

		}
		
		/// <summary>
		/// All eight fields are readonly and set only in the constructor, so each wrapper stays
		/// bound to the child found at load time.
		/// </summary>
		public readonly BtnPlayer01 _BtnPlayer01;
		public readonly BtnPlayer02 _BtnPlayer02;
		public readonly BtnPlayer03 _BtnPlayer03;
		public readonly BtnPlayer04 _BtnPlayer04;
		public readonly BtnPlayer05 _BtnPlayer05;
		public readonly BtnNew _BtnNew;
		public readonly BtnDelete _BtnDelete;
		public readonly BtnOk _BtnOk;
		
		/// <summary>
		/// Hides the base members and casts to Frame, the type the constructor creates.
		/// </summary>
		public new Lime.Frame It => (Lime.Frame)Widget;
		public new bool Visible { get { return Widget.Visible; } set { Widget.Visible = value; } }

		/// <summary>
		/// Widget must be assigned before the lookups, since each indexer call searches the frame
		/// just loaded.
		/// </summary>
		public Profiles()
		{
			Widget = new Lime.Frame("Shell/Profiles.scene");
			// The lookup string here and in Ids must match the child's name exactly, @ included.
			_BtnPlayer01 = new BtnPlayer01(Widget["@BtnPlayer01"]);
			_BtnPlayer02 = new BtnPlayer02(Widget["@BtnPlayer02"]);
			_BtnPlayer03 = new BtnPlayer03(Widget["@BtnPlayer03"]);
			_BtnPlayer04 = new BtnPlayer04(Widget["@BtnPlayer04"]);
			_BtnPlayer05 = new BtnPlayer05(Widget["@BtnPlayer05"]);
			_BtnNew = new BtnNew(Widget["@BtnNew"]);
			_BtnDelete = new BtnDelete(Widget["@BtnDelete"]);
			_BtnOk = new BtnOk(Widget["@BtnOk"]);
		}
		
		/// <summary>
		/// Show and Hide act on the whole frame, not on any single button.
		/// </summary>
		public Lime.Frame RunAnimationShow() { Widget.RunAnimation("Show"); return (Lime.Frame) Widget; }
		public Lime.Frame RunAnimationHide() { Widget.RunAnimation("Hide"); return (Lime.Frame) Widget; }

	}
}
