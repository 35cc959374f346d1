/*
 * Checks the options two ways. The OptionsTests run the built game through GameProcess with
 * scripted clicks, keys and focus changes, then read the AppData it saved in its own data folder;
 * any scene from TestScenes must be written into that folder before Run. The in-process tests
 * build the game model once with GameModel.Populate and work on The.Application and The.World
 * directly, so they share static state and put back what they change.
 */
using Lime;
using MM6.Shell;
using Xunit;

namespace MM6.Tests
{
	public class OptionsTests
	{
		// The options scene with sized volume sliders away from the blank placeholders at the origin (a click
		// sets a slider from where it falls on it); the rest of it is blank, so its other lookups make placeholders.
		static GameProcess WithSliders()
		{
			var game = new GameProcess();
			TestScenes.WriteScene(game.Folder, "Shell/Options.scene",
				new Slider { Id = "@Music_Slider", Position = new Vector2(100, 100), Size = new Vector2(200, 20) },
				new Slider { Id = "@Sound_Slider", Position = new Vector2(100, 200), Size = new Vector2(200, 20) });
			return game;
		}

		static AppData RunMenu(string input)
		{
			// Each call makes a new GameProcess in a fresh folder, so every run starts from the
			// default settings, not from an earlier run's saved AppData.
			var game = new GameProcess().Run(input, "--NoLauncher", "--NoSplash", "--NoEnterName");
			Assert.True(game.ExitCode == 0, game.Output);
			return game.ReadAppData();
		}

		[Fact]
		public void OptionsFromTheMainMenuChangeTheSettingsAndSaveThem()
		{
			var game = WithSliders().Run("wait 1\nclick @BtnOptions\nclick @CheckVoices\nclick @CheckCursors\nclick @CheckFullScreen\nclick @CheckWideScreen\nclick @Music_Slider\nclick @Sound_Slider\nclick @BtnOk\nwait 1\nclick @BtnOptions\n", "--NoLauncher", "--NoSplash", "--NoEnterName");
			Assert.True(game.ExitCode == 0, game.Output);
			// Proves every scripted click found a shown widget, so the asserts below reflect the
			// clicks.
			Assert.DoesNotContain("No visible widget", game.Output);
			var data = game.ReadAppData();
			Assert.False(data.IsVoiceOversEnabled);
			Assert.False(data.IsCursorAnimated);
			Assert.False(data.IsFullScreen);
			Assert.True(data.IsWideScreen);
			// A click in the middle of a slider sets 50, a volume of 0.5 squared.
			Assert.Equal(0.25f, data.MusicVolume, 3);
			Assert.Equal(0.25f, data.EffectsVolume, 3);
		}

		[Fact]
		public void OptionsFromTheInGameMenuChangeTheSettings()
		{
			var game = TestScenes.Story(new GameProcess()).Run("wait 1\nclick @BtnPlay\nwait 3\nclick @BtnMenu\nwait 1\nclick @CheckFullScreen\nclick @CheckVoices\nclick @BtnClose\nwait 1\nclick @BtnMenu\n", "--NoLauncher", "--NoEnterName", "--NoSplash", "--NoTutorial");
			Assert.True(game.ExitCode == 0 && !game.Output.Contains("No visible widget"), game.Output);
			var data = game.ReadAppData();
			Assert.False(data.IsFullScreen);
			Assert.False(data.IsVoiceOversEnabled);
		}

		[Fact]
		public void LosingTheFocusPausesTheGameUntilAClick()
		{
			// F11 while paused is not taken; F12 after the click is.
			var data = RunMenu("wait 1\ndeactivate\nactivate\nkey F11\nclick @BtnAchievements\nkey F12\nwait 1\n");
			// Only the F12 after the click was taken, so full screen is off and wide screen is as
			// it began.
			Assert.False(data.IsWideScreen);
			Assert.False(data.IsFullScreen);
		}

		[Fact]
		public void F11TogglesWideScreenF12AndAltEnterFullScreen()
		{
			var data = RunMenu("key F11\nkey F12\n");
			Assert.True(data.IsWideScreen);
			Assert.False(data.IsFullScreen);
			// A fresh run again: plain Enter leaves both settings alone, and AltRight+Enter turns
			// full screen off just as F12 did.
			data = RunMenu("key Enter\nkey AltRight+Enter\n");
			Assert.False(data.IsWideScreen);
			Assert.False(data.IsFullScreen);
		}
	}

	/// <summary>
	/// Tests in one xunit collection never run in parallel with each other; these need that because
	/// they share the one populated Application.
	/// </summary>
	[Collection("InProcess")]
	public class OptionsInProcessTests
	{
		[Fact]
		public void OptionsShowTheSavedVolumesAndLockFullScreenWithoutWindowMode()
		{
			GameModel.Populate();
			The.Application.AppData = new AppData { MusicVolume = 0.25f, EffectsVolume = 0.64f };
			// This flag is static and shared, so the finally block restores it even when an assert
			// fails.
			Application.IsWindowModeAllowed = false;
			try {
				var options = new Options();
				var music = The.World.TryFind<Slider>("@Music_Slider");
				var sound = The.World.TryFind<Slider>("@Sound_Slider");
				var fullScreen = The.World.TryFind<Button>("@CheckFullScreen");
				options.Close();
				The.World.Update(0);
				// The sliders show the square root of the saved volume times 100: 0.25 gives 50
				// and 0.64 gives 80.
				Assert.Equal(50, music.Value, 3);
				Assert.Equal(80, sound.Value, 3);
				Assert.False(fullScreen.Enabled);
			} finally {
				Application.IsWindowModeAllowed = true;
			}
		}

		[Fact]
		public void DeactivatingOpensOnePauseThatPausesTheAudioUntilItCloses()
		{
			GameModel.Populate();
			The.Application.OnDeactivate();
			var pause = GamePaused.Instance;
			// A second deactivation while paused keeps the existing GamePaused instead of opening
			// another.
			The.Application.OnDeactivate();
			Assert.Same(pause, GamePaused.Instance);
			Assert.False(The.Application.IsActive);
			Assert.True(AudioSystem.IsPaused);
			pause.Close();
			The.World.Update(0);
			Assert.True(The.Application.IsActive);
			Assert.False(AudioSystem.IsPaused);
			Assert.Null(GamePaused.Instance);
		}
	}
}
