/*
 * In-game menu dialog that hides the clouds layer and hands its sliders and checkboxes to
 * OptionsLogic. Closed is raised after the hide starts, and the main-menu button raises GameClosed
 * before closing.
 */
using System;
using Lime;
using Sugar;
using Sugar.Graphics;
using Sugar.Input;
using MM6.Shell.Core;

namespace MM6.Shell
{
public class InGameMenu : Core.Dialog
{
	protected Scenes.InGameMenu scene { get { return (Scenes.InGameMenu)ParsedFrame; }}
	
	OptionsHelpers.OptionsLogic options;
	public Action Closed;
	public Action GameClosed;
	
	public InGameMenu() : base(new Scenes.InGameMenu(), "Show")
	{
		scene.It["Clouds"].Visible = false;
		
		options = new OptionsHelpers.OptionsLogic(
			scene._Music_Slider.It,
			scene._Sound_Slider.It,
			scene._CheckVoices.It,
			scene._CheckCursors.It,
			scene._CheckFullScreen.It,
			scene._CheckWideScreen.It
		);
	}
	
	public override void Close()
	{
		base.Close();
		Closed.SafeInvoke();
	}

	[ButtonHandler ("@BtnClose")]
	void BtnCloseClick()
	{
		Close();
	}
	
	[ButtonHandler ("@BtnMainMenu")]
	void BtnMainMenuClick()
	{
		// GameClosed fires first, and Close then raises Closed, so listeners see both events in
		// that order.
		GameClosed.SafeInvoke();
		Close();
	}
}
}
