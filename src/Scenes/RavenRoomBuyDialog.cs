/*
 * Gives typed access to a dialog scene that holds a panel, yes, no and ok buttons and two text
 * nodes. The constructor loads the scene, looks up each child by its @-prefixed name and wraps it
 * in a nested class. Every wrapper keeps its node in the inherited Widget, casts it through It to
 * Frame, Button or SimpleText, and forwards Visible. It starts named scene animations through
 * RunAnimation methods that return the cast widget, so calls can be chained.
 */
using Lime;

namespace MM6.Scenes
{
	public class RavenRoomBuyDialog : ParsedWidget
	{
		/// <summary>
		/// Set once in the constructor; each field wraps the child found under the matching Ids
		/// name.
		/// </summary>
		public readonly Dialog _Dialog;
		public readonly BtnYes _BtnYes;
		public readonly BtnNo _BtnNo;
		public readonly BtnOk _BtnOk;
		public readonly ItemName _ItemName;
		public readonly Cost _Cost;
		
		/// <summary>
		/// This is a direct cast, so a root node that is not a Frame throws InvalidCastException
		/// here.
		/// </summary>
		public Lime.Frame It {
			get { return ((Lime.Frame)Widget); }
		}
		
		public bool Visible {
			get { return Widget.Visible; }
			set { Widget.Visible = value; }
		}
		
		public RavenRoomBuyDialog ()
		{
			Widget = new Lime.Frame("Shell/RavenRoomBuyDialog.scene");
			// The lookups come after the load because each needs the new root; the names must
			// match nodes in Shell/RavenRoomBuyDialog.scene.
			_Dialog = new Dialog(Widget["@Dialog"]);
			_BtnYes = new BtnYes(Widget["@BtnYes"]);
			_BtnNo = new BtnNo(Widget["@BtnNo"]);
			_BtnOk = new BtnOk(Widget["@BtnOk"]);
			_ItemName = new ItemName(Widget["@ItemName"]);
			_Cost = new Cost(Widget["@Cost"]);
		}
		
		public Lime.Frame RunAnimationShow()
		{
			// Runs on the root frame only; each child wrapper starts its own animations
			// separately.
			Widget.RunAnimation("Show");
			return ((Lime.Frame)Widget);
		}
		
		public Lime.Frame RunAnimationHide()
		{
			Widget.RunAnimation("Hide");
			return ((Lime.Frame)Widget);
		}
		
		/// <summary>
		/// RavenRoomBuyDialog.Dialog
		/// </summary>
		public class Dialog : ParsedWidget
		{
			public Lime.Frame It {
				get { return ((Lime.Frame)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			/// <summary>
			/// Takes a node the parent has already found; nothing is loaded or looked up here.
			/// </summary>
			public Dialog (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// HaveMoney and HaveNot are two animations on the same panel; the caller picks which
			/// one to run.
			/// </summary>
			public Lime.Frame RunAnimationHaveMoney()
			{
				Widget.RunAnimation("HaveMoney");
				return ((Lime.Frame)Widget);
			}
			
			public Lime.Frame RunAnimationHaveNot()
			{
				Widget.RunAnimation("HaveNot");
				return ((Lime.Frame)Widget);
			}
		}
		
		/// <summary>
		/// RavenRoomBuyDialog.BtnYes
		/// </summary>
		public class BtnYes : ParsedWidget
		{
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnYes (Lime.Widget widget)
			{
				Widget = widget;
			}
			
			/// <summary>
			/// BtnYes, BtnNo and BtnOk expose the same five animation names, so callers can drive
			/// any of them the same way; each method only passes a name to RunAnimation.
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
		/// RavenRoomBuyDialog.BtnNo
		/// </summary>
		public class BtnNo : ParsedWidget
		{
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnNo (Lime.Widget widget)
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
		/// RavenRoomBuyDialog.BtnOk
		/// </summary>
		public class BtnOk : ParsedWidget
		{
			public Lime.Button It {
				get { return ((Lime.Button)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public BtnOk (Lime.Widget widget)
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
		/// RavenRoomBuyDialog.ItemName
		/// </summary>
		public class ItemName : ParsedWidget
		{
			/// <summary>
			/// Exposed as SimpleText so its text can be set; this wrapper has no animation methods.
			/// </summary>
			public Lime.SimpleText It {
				get { return ((Lime.SimpleText)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public ItemName (Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// RavenRoomBuyDialog.Cost
		/// </summary>
		public class Cost : ParsedWidget
		{
			/// <summary>
			/// Same shape as ItemName: a SimpleText cast and a visibility switch, nothing else.
			/// </summary>
			public Lime.SimpleText It {
				get { return ((Lime.SimpleText)Widget); }
			}
			
			public bool Visible {
				get { return Widget.Visible; }
				set { Widget.Visible = value; }
			}
			
			public Cost (Lime.Widget widget)
			{
				Widget = widget;
			}
		}
		
		/// <summary>
		/// Repeats the lookup names used in the constructor; change both together when a scene node
		/// is renamed.
		/// </summary>
		public static class Ids
		{
			public const string Dialog = "@Dialog";
			public const string BtnYes = "@BtnYes";
			public const string BtnNo = "@BtnNo";
			public const string BtnOk = "@BtnOk";
			public const string ItemName = "@ItemName";
			public const string Cost = "@Cost";
		}
	}
}
