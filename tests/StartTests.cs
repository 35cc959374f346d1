/*
 * Runs the game process under different command line flags, config files and stored data, then
 * checks its exit code, the warnings and misses in its output and the AppData it saved. One test
 * starts a sleeping child process and passes its id to the game to check that the game runs as
 * long as that process does. WriteAppData pre-saves two named profiles through ProfileTests.Save,
 * and Lines splits output for filtering.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Xunit;

namespace MM6.Tests
{
	public class StartTests
	{
		[Fact]
		public void StartsThroughSplashAndIntroToTheMainMenuAndSavesOnExit()
		{
			// The main menu names the profile "Player" under --NoEnterName; the name is saved at the end.
			var game = new GameProcess().Run("", "--NoLauncher", "--NoEnterName");
			Assert.True(game.ExitCode == 0, game.Output);
			Assert.Equal("Player", game.ReadAppData().Profiles[0].Name);
		}

		[Fact]
		public void WithoutLauncherExitsAtTheFirstFrame()
		{
			// Without "--NoLauncher" the game ends at once; the saved profile has no name because
			// the main menu never ran.
			var game = new GameProcess().Run("wait 10\n", "--NoEnterName");
			Assert.Equal(0, game.ExitCode);
			Assert.Null(game.ReadAppData().Profiles[0].Name);
		}

		[Fact]
		public void TakesEveryFlagAndWarnsOfAnUnknownOne()
		{
			// Every CommandLineFlag name with a "--" prefix, plus one unknown flag; exactly one
			// warning line is expected, for the unknown one.
			var flags = Enum.GetNames(typeof(CommandLineFlag)).Select(name => "--" + name);
			var game = TestScenes.Story(new GameProcess()).Run("wait 1\n", flags.Concat(new[] { "--NoSuchFlag" }).ToArray());
			Assert.True(game.ExitCode == 0, game.Output);
			// Blank entries are dropped, so a trailing newline adds no empty line.
			Assert.Equal(new[] { "WARNING! Unknown command line argument: --NoSuchFlag" }, Lines(game.Output).Where(l => l.StartsWith("WARNING!")));
		}

		[Fact]
		public void LauncherKeepsTheGameRunningUntilItEnds()
		{
			var game = new GameProcess();
			// The sleeping process's id is the game's first argument.
			using (var launcher = Process.Start(new ProcessStartInfo("sleep", "60") { UseShellExecute = false }))
			using (var process = game.Start(launcher.Id.ToString(), "--NoEnterName")) {
				var output = new StringWriter();
				var alive = new ManualResetEventSlim();
				// One handler serves both streams, which raise events on different threads, so
				// writes to the shared writer are locked; e.Data is null at stream end.
				DataReceivedEventHandler read = (s, e) => {
					lock (output) {
						output.WriteLine(e.Data);
					}
					if (e.Data != null && e.Data.Contains("@Alive")) {
						alive.Set();
					}
				};
				process.OutputDataReceived += read;
				process.ErrorDataReceived += read;
				process.BeginOutputReadLine();
				process.BeginErrorReadLine();
				// The game waits for its next input line, so game time stands still while the launcher is ended.
				process.StandardInput.WriteLine("wait 3\nclick @Alive");
				process.StandardInput.Flush();
				// Waits up to 30 seconds for a line containing "@Alive", which shows the game
				// reached that click with the launcher still running.
				Assert.True(alive.Wait(30000), "The game ended while the launcher ran");
				launcher.Kill();
				launcher.WaitForExit();
				// After the launcher is gone, "@Dead" must never show in output, so the game ends
				// within the 1.1-second wait.
				process.StandardInput.WriteLine("wait 1.1\nclick @Dead");
				process.StandardInput.Close();
				Assert.True(process.WaitForExit(30000));
				// The wait without a timeout also lets the redirected output handlers finish
				// before the output is checked.
				process.WaitForExit();
				Assert.Equal(0, process.ExitCode);
				Assert.DoesNotContain("@Dead", output.ToString());
			}
		}

		[Fact]
		public void KeepsProfilesCurrentProfileAndSettingsBetweenRuns()
		{
			var game = new GameProcess();
			// WriteAppData adds Ann and Bob, so CurrentProfile 1 points at Bob.
			WriteAppData(game, new AppData { CurrentProfile = 1, MusicVolume = 0.25f, EffectsVolume = 0.5f, IsCursorAnimated = false, IsWideScreen = true, IsVoiceOversEnabled = false });
			game.Run("wait 1\n", "--NoLauncher");
			var data = game.ReadAppData();
			Assert.Equal(new[] { "Ann", "Bob" }, data.Profiles.Select(p => p.Name));
			// Boxed values compared in order, so each value must also keep its type.
			Assert.Equal(new object[] { 1, 0.25f, 0.5f, false, true, false },
				new object[] { data.CurrentProfile, data.MusicVolume, data.EffectsVolume, data.IsCursorAnimated, data.IsWideScreen, data.IsVoiceOversEnabled });
		}

		[Fact]
		public void CorruptSaveIsIgnoredForOneEmptyProfile()
		{
			var game = new GameProcess();
			Directory.CreateDirectory(game.DataFolder);
			// Bytes that are not a valid save; the game warns and goes on with one unnamed
			// profile.
			File.WriteAllBytes(game.AppDataPath, new byte[] { 0x0c, 0xff, 0xff });
			game.Run("wait 1\n", "--NoLauncher");
			Assert.Contains("WARNING! Profile is corrupted. Ignored.", game.Output);
			Assert.Null(game.ReadAppData().Profiles.Single().Name);
		}

		[Fact]
		public void NoLoadProfileRemovesTheSaveFiles()
		{
			var game = new GameProcess();
			WriteAppData(game, new AppData());
			File.WriteAllText(Path.Combine(game.DataFolder, "Old.sav"), "");
			// "--NoLoadProfile" ignores the stored profiles and deletes the .sav file in the data
			// folder.
			game.Run("wait 1\n", "--NoLauncher", "--NoLoadProfile");
			Assert.Null(game.ReadAppData().Profiles.Single().Name);
			Assert.False(File.Exists(Path.Combine(game.DataFolder, "Old.sav")));
		}

		[Fact]
		public void ConfigFileSetsFlags()
		{
			var game = new GameProcess();
			var config = Path.Combine(game.Folder, ".config", "Example Studio", "MM6 Orange Plugin", "0.1");
			Directory.CreateDirectory(config);
			// Options set true are applied and the one set false is not; the unknown one gets the
			// usual warning.
			File.WriteAllText(Path.Combine(config, "config.xml"), "<Config><Option Arg=\"--NoLauncher\" IsSet=\"true\"/>" +
				"<Option Arg=\"--NoEnterName\" IsSet=\"true\"/><Option Arg=\"--NoSplash\" IsSet=\"false\"/><Option Arg=\"--Bogus\" IsSet=\"true\"/></Config>");
			game.Run("click @BtnExit\n");
			Assert.Contains("WARNING! Unknown command line argument: --Bogus", game.Output);
			// "--NoSplash" is set false, so the main menu is not yet shown at the first line; the
			// name "Player" shows "--NoEnterName" took effect.
			Assert.Contains("No visible widget to click: @BtnExit", game.Output);
			Assert.Equal("Player", game.ReadAppData().Profiles[0].Name);
		}

		[Fact]
		public void NoSplashShowsTheMainMenuAtTheFirstFrame()
		{
			var game = new GameProcess().Run("click @BtnExit\n", "--NoLauncher", "--NoSplash");
			// With "--NoSplash" the exit button is already visible when the first line is read.
			Assert.DoesNotContain("No visible widget", game.Output);
		}

		[Fact]
		public void ImmediateStartPressesPlayAndDebugInfoShowsOverTheGame()
		{
			var game = TestScenes.Story(new GameProcess()).Run("wait 1\nclick @BtnMenu\n", "--NoLauncher", "--NoEnterName", "--ImmediateStart", "--DebugInfo");
			// The menu button must be clickable one second in, over the debug info.
			Assert.True(game.ExitCode == 0 && !game.Output.Contains("No visible widget"), game.Output);
		}

		[Fact]
		public void ExitButtonEndsTheProgramAndSaves()
		{
			var game = new GameProcess().Run("wait 1\nclick @BtnExit\nclick @AfterExit\n", "--NoLauncher", "--NoEnterName");
			Assert.True(game.ExitCode == 0, game.Output);
			// Nothing after the exit click runs, so "@AfterExit" is never echoed.
			Assert.DoesNotContain("@AfterExit", game.Output);
			Assert.Equal("Player", game.ReadAppData().Profiles[0].Name);
		}

		static string[] Lines(string text)
		{
			return text.Split(new[] { '\n' }, StringSplitOptions.RemoveEmptyEntries);
		}

		static void WriteAppData(GameProcess game, AppData data)
		{
			// Appends Ann and Bob after any profiles already in data.
			data.Profiles.Add(new Profile("Ann"));
			data.Profiles.Add(new Profile("Bob"));
			ProfileTests.Save(game, data);
		}
	}
}
