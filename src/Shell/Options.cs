/*
 * Opens a dialog over the Options scene and hands its two sliders and four check boxes to
 * OptionsLogic. Its Ok button saves the application data, shows the main menu if one exists, and
 * then closes.
 */
using Lime;

namespace MM6.Shell
{
	public class Options : Core.Dialog
	{
		protected new Scenes.Options scene => (Scenes.Options) base.scene;
		OptionsHelpers.OptionsLogic options;
	
	
		public Options() : base(new Scenes.Options(), "Show")
		{
			// The scene is available here because the base constructor has already run.
			options = new OptionsHelpers.OptionsLogic(scene._Music_Slider.It, scene._Sound_Slider.It, scene._CheckVoices.It, scene._CheckCursors.It, scene._CheckFullScreen.It, scene._CheckWideScreen.It);
		}
		
		[Core.ButtonHandler("@BtnOk")]
		void BtnOkClick()
		{
			// Data is saved before the dialog closes.
			The.Application.SaveAppData();
			if (The.Application.MainMenu != null) { The.Application.MainMenu.ShowFrame(); }
			Close();
        }
	}
}
