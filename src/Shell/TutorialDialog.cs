/*
 * Asks whether the player wants a tutorial and reports the choice through Selected before closing.
 * IsActive turns false once Close runs. When IsCloseOnClickMode is set, a click after the scene
 * animation stops closes the dialog once.
 */
using System;
using Lime;
using Sugar;
using Sugar.Input;
using MM6.Shell.Core;
using MM6.Gameplay.TutorialHelpers;

namespace MM6.Shell {
public class TutorialDialog : Core.Dialog
{
	protected Scenes.Tutorial scene { get { return (Scenes.Tutorial)ParsedFrame; } }
	public Scenes.Tutorial.Win Win { get { return scene._Win; } }
	
	public Action<int> Selected;
	public bool IsActive = true;
	public bool IsCloseOnClickMode;
	
	public TutorialDialog() : base(new Scenes.Tutorial())
	{
		scene._Win.RunAnimationWouldYouLikeHelp();
	}

    protected override void Update(float delta)
    {
        base.Update(delta);
        if (scene.It.IsStopped && IsCloseOnClickMode && Input.WasMousePressed())
        {
            // The flag is cleared before closing, so later frames during the hide animation do not
            // call Close again.
            IsCloseOnClickMode = false;
            Close();
        }
    }

	public override void Close()
	{
		IsActive = false;
		base.Close();
	}
	
	[ButtonHandler ("@BtnNoTutorial")]
	void BtnNoClick()
	{
		// Selected is called directly rather than through SafeInvoke, so it must be assigned
		// before any button can be clicked.
		Selected(TutorialMode.Disabled);
		Close();
	}

	[ButtonHandler ("@BtnNoTutorialDouble")]
	void BtnNoDoubleClick()
	{
		Selected(TutorialMode.Disabled);
		Close();
	}
	
	[ButtonHandler ("@BtnFullTutorial")]
	void BtnFullClick()
	{
		Selected(1);
		Close();
	}

	[ButtonHandler ("@BtnFeaturesTutorial")]
	void BtnFeaturesClick()
	{
		Selected(TutorialMode.FeatureOnly);
		Close();
	}
}
}
