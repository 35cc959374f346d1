/*
 * Lets the player pick a difficulty preset or edit individual settings on a custom screen, keeping
 * the choice in Difficulty. Preset buttons replace Difficulty with a new preset object and move
 * the check mark. The custom button loads the current object into the checkboxes and sliders, and
 * each toggle or slider then edits that object. IsOk records whether the dialog was left with the
 * OK button.
 */
using System;
using Lime;
using Sugar;
using Sugar.Input;
using MM6.Shell.Core;

namespace MM6.Shell
{
public class DifficultyDialog : Core.Dialog
{
	protected Scenes.Difficulty scene { get { return (Scenes.Difficulty)ParsedFrame; }}
	
	bool isCustomDifficultyScreen;
	
	public DifficultySettings Difficulty { get; private set; }
	public bool IsOk { get; private set; }
	public Action Closed;
	
	/// <summary>
	/// The casual preset is selected before anything else, because every toggle and slider handler
	/// dereferences Difficulty and would fail if it were still null.
	/// </summary>
	public DifficultyDialog(bool isUncloseable) : base(new Scenes.Difficulty(), "Show")
	{
		if (isUncloseable) {
			scene._BtnClose.It.Visible = false;
		}
		
		BtnCasualClick();
		
		// The sliders report through their Changed events, so both handlers are subscribed here
		// directly.
		scene._TimeHintSlider.It.Changed += BtnTimeHintSliderClick;
		scene._TimeSolveSlider.It.Changed += BtnTimeSolveClick;
	}
	
	public override void Close()
	{
		// Closed is raised and the main menu frame is shown before the hide animation starts, so
		// listeners can read IsOk and Difficulty while the dialog is still linked.
		Closed.SafeInvoke();
		if (The.Application.MainMenu != null)
			The.Application.MainMenu.ShowFrame();
		base.Close();
	}

	void CheckBoxSet(Widget checkBox, bool value)
	{
		checkBox["Check"].Play(value ? "On" : "Off");
	}
	
	/// <summary>
	/// Whatever the current preset says, the tutorial is forced off and its checkbox is disabled.
	/// After that, every checkbox and slider is synced to the Difficulty object.
	/// </summary>
	void RefreshCustomSettingsCheckboxes()
	{
		Difficulty.IsTutorialOn = false;
		scene._Tutorial.It.Enabled = false;
		
		CheckBoxSet(scene._Tutorial.It, Difficulty.IsTutorialOn);
		CheckBoxSet(scene._Objectives.It, Difficulty.IsObjectivesOn);
		CheckBoxSet(scene._ShowActiveTaskOnMap.It, Difficulty.IsActivitiesShownOnMap);
		CheckBoxSet(scene._ActiveItemsIndicated.It, Difficulty.IsCombineActivitiesShown);
		CheckBoxSet(scene._ActiveAreasSparkle.It, Difficulty.IsActiveAreasSparkle);
		CheckBoxSet(scene._HOPuzzlesSparkle.It, Difficulty.IsHOPuzzlesSparkle);
		CheckBoxSet(scene._CursorShowsActiveAreas.It, Difficulty.IsCursorShowsActiveAreas);
		CheckBoxSet(scene._Hint.It, Difficulty.IsHintOn);
		CheckBoxSet(scene._BisquePuzzles.It, Difficulty.IsBisqueOn);
		CheckBoxSet(scene._SolvePuzzles.It, Difficulty.IsSolveOn);
		
		// The slider values are pushed from the settings here, and the two handler calls below
		// read them back as rounded values and refresh the "sec" labels.
		scene._TimeHintSlider.It.Value = Difficulty.HintRechangeTime;
		scene._TimeSolveSlider.It.Value = Difficulty.SolveRechargeTime;
		scene._TimeHint.Visible = Difficulty.IsHintOn;
		scene._TimeSolve.Visible = Difficulty.IsSolveOn;
		
		BtnTimeHintSliderClick();
		BtnTimeSolveClick();
	}
	
	[ButtonHandler ("@BtnOk")]
	void BtnOkClick()
	{
		IsOk = true;
		Close();
	}

	[ButtonHandler ("@BtnClose")]
	void BtnCustomCloseClick()
	{
		// On the custom screen the close button only animates back to the preset view, and IsOk is
		// left unchanged.
		if (isCustomDifficultyScreen) {
			isCustomDifficultyScreen = false;
			scene._Dialog.RunAnimationDef();
			return;
		}
		// Closing from the preset view reports a cancel.
		IsOk = false;
		Close();
	}
	
	[ButtonHandler ("@BtnBack")]
	void BtnBackClick()
	{
		isCustomDifficultyScreen = false;
		scene._Dialog.RunAnimationDef();
	}

	[ButtonHandler (">BtnCasual")]
	void BtnCasualClick()
	{
		// A fresh preset object is created on each click, so any edits made on the custom screen
		// are discarded.
		Difficulty = DifficultySettings.CreateCasualLevel();
		scene._BtnCasual._Check.RunAnimationOn();
		scene._BtnAdvanced._Check.RunAnimationOff();
		scene._BtnExpert._Check.RunAnimationOff();
		scene._BtnCustom._Check.RunAnimationOff();
	}
	
	[ButtonHandler (">BtnAdvanced")]
	void BtnAdvancedClick()
	{
		Difficulty = DifficultySettings.CreateAdvancedLevel();
		scene._BtnCasual._Check.RunAnimationOff();
		scene._BtnAdvanced._Check.RunAnimationOn();
		scene._BtnExpert._Check.RunAnimationOff();
		scene._BtnCustom._Check.RunAnimationOff();
	}
	
	[ButtonHandler (">BtnExpert")]
	void BtnExpertClick()
	{
		Difficulty = DifficultySettings.CreateExpertLevel();
		scene._BtnCasual._Check.RunAnimationOff();
		scene._BtnAdvanced._Check.RunAnimationOff();
		scene._BtnExpert._Check.RunAnimationOn();
		scene._BtnCustom._Check.RunAnimationOff();
	}
	
	[ButtonHandler (">BtnCustom")]
	void BtnCustomClick()
	{
		// The checkboxes are refreshed before the screen switches, using whichever preset object
		// was last chosen as the starting point for edits.
		RefreshCustomSettingsCheckboxes();
		isCustomDifficultyScreen = true;
		scene._Dialog.RunAnimationCustom();
		scene._BtnCasual._Check.RunAnimationOff();
		scene._BtnAdvanced._Check.RunAnimationOff();
		scene._BtnExpert._Check.RunAnimationOff();
		scene._BtnCustom._Check.RunAnimationOn();
	}
	
	[ButtonHandler ("@Tutorial")]
	void BtnTutorialClick()
	{
		// Each toggle handler flips one flag on Difficulty and replays its checkbox animation to
		// match.
		Difficulty.IsTutorialOn = !Difficulty.IsTutorialOn;
		CheckBoxSet(scene._Tutorial.It, Difficulty.IsTutorialOn);
	}
	
	[ButtonHandler ("@Objectives")]
	void BtnObjectivesClick()
	{
		Difficulty.IsObjectivesOn = !Difficulty.IsObjectivesOn;
		CheckBoxSet(scene._Objectives.It, Difficulty.IsObjectivesOn);
	}

	[ButtonHandler ("@ShowActiveTaskOnMap")]
	void BtnShowActiveTaskOnMapClick()
	{
		Difficulty.IsActivitiesShownOnMap = !Difficulty.IsActivitiesShownOnMap;
		CheckBoxSet(scene._ShowActiveTaskOnMap.It, Difficulty.IsActivitiesShownOnMap);
	}
	
	[ButtonHandler ("@ActiveItemsIndicated")]
	void BtnActiveItemsIndicatedClick()
	{
		Difficulty.IsCombineActivitiesShown = !Difficulty.IsCombineActivitiesShown;
		CheckBoxSet(scene._ActiveItemsIndicated.It, Difficulty.IsCombineActivitiesShown);
	}
	
	[ButtonHandler ("@ActiveAreasSparkle")]
	void BtnActiveAreasSparkleClick()
	{
		Difficulty.IsActiveAreasSparkle = !Difficulty.IsActiveAreasSparkle;
		CheckBoxSet(scene._ActiveAreasSparkle.It, Difficulty.IsActiveAreasSparkle);
	}
	
	[ButtonHandler ("@HOPuzzlesSparkle")]
	void BtnHOPuzzledSparkleClick()
	{
		Difficulty.IsHOPuzzlesSparkle = !Difficulty.IsHOPuzzlesSparkle;
		CheckBoxSet(scene._HOPuzzlesSparkle.It, Difficulty.IsHOPuzzlesSparkle);
	}
	
	[ButtonHandler ("@CursorShowsActiveAreas")]
	void BtnCursorShowsActiveAreasClick()
	{
		Difficulty.IsCursorShowsActiveAreas = !Difficulty.IsCursorShowsActiveAreas;
		CheckBoxSet(scene._CursorShowsActiveAreas.It, Difficulty.IsCursorShowsActiveAreas);
	}
	
	[ButtonHandler ("@Hint")]
	void BtnHintClick()
	{
		Difficulty.IsHintOn = !Difficulty.IsHintOn;
		CheckBoxSet(scene._Hint.It, Difficulty.IsHintOn);
		// Turning hints on or off also shows or hides the hint recharge-time group.
		scene._TimeHint.Visible = Difficulty.IsHintOn;
	}
	
	[ButtonHandler ("@BisquePuzzles")]
	void BtnBisquePuzzlesClick()
	{
		Difficulty.IsBisqueOn = !Difficulty.IsBisqueOn;
		CheckBoxSet(scene._BisquePuzzles.It, Difficulty.IsBisqueOn);
	}
	
	[ButtonHandler ("@SolvePuzzles")]
	void BtnSolvePuzzlesClick()
	{
		Difficulty.IsSolveOn = !Difficulty.IsSolveOn;
		CheckBoxSet(scene._SolvePuzzles.It, Difficulty.IsSolveOn);
		// The solve recharge-time group follows the solve flag, in the same way as the hint group.
		scene._TimeSolve.Visible = Difficulty.IsSolveOn;
	}
	
	[ButtonHandler ("@TimeHintSlider")]
	void BtnTimeHintSliderClick()
	{
		// The slider value is rounded before it is stored, so the label always shows the stored
		// whole number of seconds.
		Difficulty.HintRechangeTime = scene._TimeHintSlider.It.Value.Round();
		scene._TimeHintText.It.Text = String.Format("[21]{0} sec".Localize(), Difficulty.HintRechangeTime);
	}

	[ButtonHandler ("@TimeSolve")]
	void BtnTimeSolveClick()
	{
		Difficulty.SolveRechargeTime = scene._TimeSolveSlider.It.Value.Round();
		scene._TimeSolveText.It.Text = String.Format("[21]{0} sec".Localize(), Difficulty.SolveRechargeTime);
	}
}
}
