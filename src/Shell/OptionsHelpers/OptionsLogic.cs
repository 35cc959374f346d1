/*
 * Binds two volume sliders and four checkbox buttons to the settings in AppData. At construction
 * it only mirrors the stored values. Clicks toggle the stored flag and then apply it to the cursor
 * or window. The volumes use a square-law curve between slider position and stored volume.
 */
using System;
using Lime;
using Sugar;
using Sugar.Input;

namespace MM6.Shell.OptionsHelpers
{
public class OptionsLogic
{
	Slider musicSlider;
	Slider soundSlider;
	Button checkBoxVoiceovers;
	Button checkBoxCursors;
	Button checkBoxFullScreen;
	Button checkBoxWideScreen;
	Sound sound;
	/// <summary>
	/// Exponent of the volume curve. The slider shows the volume raised to 1/2, and the stored
	/// volume is the slider fraction squared.
	/// </summary>
	const float volumeFadeExp = 2;

	public OptionsLogic(Slider musicSlider, Slider soundSlider, Button checkBoxVoiceovers, Button checkBoxCursors,
										Button checkBoxFullScreen, Button checkBoxWideScreen)
	{
		this.musicSlider = musicSlider;
		this.soundSlider = soundSlider;
		this.checkBoxVoiceovers = checkBoxVoiceovers;
		this.checkBoxCursors = checkBoxCursors;
		this.checkBoxFullScreen = checkBoxFullScreen;
		this.checkBoxWideScreen = checkBoxWideScreen;
		
		// Clicked is assigned rather than added to, so each button carries only the handler set
		// here.
		checkBoxVoiceovers.Clicked = BtnVoicesClick;
		checkBoxCursors.Clicked = BtnCursorsClick;
		checkBoxFullScreen.Clicked = BtnFullScreenClick;
		checkBoxWideScreen.Clicked = BtnWideScreenClick;

		SetupVolumeControls();
		SetupVoicesControl();
		// Passing false only sets the checkbox animations, leaving the cursor and window mode as
		// they already are at startup.
		SetupCursorsControl(false);
		SetupFullScreenControl(false);
		SetupWideScreenControl(false);
		// When window mode is not allowed, the full-screen checkbox is disabled after its state
		// has been shown.
		if (!Application.IsWindowModeAllowed)
			this.checkBoxFullScreen.Enabled = false;
	}

	void SetupVolumeControls()
	{
		// A stored volume of 0.25 gives a square root of 0.5, which puts the slider at 50.
		float f = (float)System.Math.Pow(The.Application.AppData.MusicVolume, 1.0f / volumeFadeExp);
		musicSlider.Value = f * 100.0f;
		f = (float)System.Math.Pow(The.Application.AppData.EffectsVolume, 1.0f / volumeFadeExp);
		soundSlider.Value = f * 100.0f;
		
		musicSlider.Changed += OnMusicVolumeChange;
		soundSlider.Changed += OnSoundVolumeChange;
	}

	void OnMusicVolumeChange()
	{
		// This is the inverse of the setup mapping: a slider at 50 gives 0.5 squared, so 0.25 is
		// stored and applied to the music group.
		float f = (float)System.Math.Pow(musicSlider.Value * 0.01f, 1 * volumeFadeExp);
		The.Application.AppData.MusicVolume = f;
		AudioSystem.SetGroupVolume(AudioChannelGroup.Music, f);
	}

	void OnSoundVolumeChange()
	{
		float f = (float)System.Math.Pow(soundSlider.Value * 0.01f, 1 * volumeFadeExp);
		The.Application.AppData.EffectsVolume = f;
		AudioSystem.SetGroupVolume(AudioChannelGroup.Effects, f);

		// The preview sound is started again only when none is playing, so dragging the slider
		// does not stack overlapping sounds.
		if (sound == null || sound.IsStopped)
			sound = The.SoundManager.PlaySound("RavenCawEcho");
	}

	void SetupVoicesControl()
	{
		if (The.Application.AppData.IsVoiceOversEnabled) {
			checkBoxVoiceovers["Check"].Play("On");
		} else {
			checkBoxVoiceovers["Check"].Play("Off");
		}
	}

	void SetupCursorsControl(bool isApplyChangesRequired)
	{
		if (The.Application.AppData.IsCursorAnimated) {
			if (isApplyChangesRequired)
			{
				Cursor.IsAnimated = true;
				// The current cursor is set again so the animated flag takes effect at once.
				Cursor.Set(Cursor.Current, true);
			}
			checkBoxCursors["Check"].Play("On");
		} else {
			if (isApplyChangesRequired)
			{
				Cursor.IsAnimated = false;
				Cursor.Set(Cursor.Current, true);
			}
			checkBoxCursors["Check"].Play("Off");
		}
	}
	
	void SetupFullScreenControl(bool isApplyChangesRequired)
	{
		if (The.Application.AppData.IsFullScreen) {
			if (isApplyChangesRequired) The.Application.IsFullScreen = true;
			checkBoxFullScreen["Check"].Play("On");
		} else {
			if (isApplyChangesRequired) The.Application.IsFullScreen = false;
			checkBoxFullScreen["Check"].Play("Off");
		}
	}
	
	void SetupWideScreenControl(bool isApplyChangesRequired)
	{
		if (The.Application.AppData.IsWideScreen) {
			if (isApplyChangesRequired) The.Application.IsWideScreen = true;
			checkBoxWideScreen["Check"].Play("On");
		} else {
			if (isApplyChangesRequired) The.Application.IsWideScreen = false;
			checkBoxWideScreen["Check"].Play("Off");
		}
	}

	/// <summary>
	/// Each click handler flips the stored flag first and then calls its Setup method, which reads
	/// the flag back. The Setup calls from these handlers pass true, so the change is applied as
	/// well as shown.
	/// </summary>
	void BtnVoicesClick()
	{
		The.Application.AppData.IsVoiceOversEnabled = !The.Application.AppData.IsVoiceOversEnabled;
		SetupVoicesControl();
	}
	
	void BtnCursorsClick()
	{
		The.Application.AppData.IsCursorAnimated = !The.Application.AppData.IsCursorAnimated;
		SetupCursorsControl(true);
	}
	
	void BtnFullScreenClick()
	{
		The.Application.AppData.IsFullScreen = !The.Application.AppData.IsFullScreen;
		SetupFullScreenControl(true);
	}

	void BtnWideScreenClick()
	{
		The.Application.AppData.IsWideScreen = !The.Application.AppData.IsWideScreen;
		SetupWideScreenControl(true);
	}
}
}
