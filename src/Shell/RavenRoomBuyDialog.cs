/*
 * Confirmation dialog for a purchase that shows the item name and price. It offers Yes and No, or
 * just Ok with a different animation when isOkOnly is set. IsYes becomes true only through the Yes
 * button.
 */
using System;
using Sugar;
using Sugar.Input;
using Lime;
using MM6.Shell.Core;

namespace MM6.Shell {
public class RavenRoomBuyDialog : Core.Dialog
{
	protected Scenes.RavenRoomBuyDialog scene { get { return (Scenes.RavenRoomBuyDialog)ParsedFrame; }}
	
	public bool IsYes { get; private set; }
	
	public RavenRoomBuyDialog(string itemCaption, int price, bool isOkOnly) : base(new Scenes.RavenRoomBuyDialog(), "Show")
	{
		scene._ItemName.It.Text = itemCaption;
		// The cost label's existing text, after localization, is used as the format string for the
		// price.
		scene._Cost.It.Text = String.Format (scene._Cost.It.Text.Localize(), price);
		
		scene._BtnYes.Visible = !isOkOnly;
		scene._BtnNo.Visible  = !isOkOnly;
		scene._BtnOk.Visible  = isOkOnly;
		
		if (isOkOnly)
			scene._Dialog.RunAnimationHaveNot();
		else
			scene._Dialog.RunAnimationHaveMoney();
	}

	[ButtonHandler ("@BtnYes")]
	void BtnYesClick()
	{
		IsYes = true;
		Close();
	}

	[ButtonHandler ("@BtnNo")]
	void BtnNoClick()
	{
		Close();
	}
	
	[ButtonHandler ("@BtnOk")]
	void BtnOkClick()
	{
		Close();
	}
}
}
