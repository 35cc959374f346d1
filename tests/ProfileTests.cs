/*
 * Drives the game as a separate process through a text script of waits, typed text, key presses
 * and clicks, then checks the profiles it saved. WithProfiles builds a game folder whose main menu
 * scene holds the typewriter key widgets and, when names are given, writes a save with those
 * profiles through Save. Run starts the game with "--NoLauncher", requires a zero exit code and
 * reads back the saved AppData. The tests cover naming, the profiles dialog, delete confirmation
 * and difficulty choice.
 */
using System.IO;
using System.Linq;
using Lime;
using Xunit;

namespace MM6.Tests
{
	public class ProfileTests
	{
		/// <summary>
		/// Twenty-seven key ids: Enumerable.Range('A', 26) yields the codes of 'A' to 'Z', each
		/// turned back into a one-letter string, followed by "Space".
		/// </summary>
		static readonly string[] Letters = Enumerable.Range('A', 26).Select(c => ((char)c).ToString()).Concat(new[] { "Space" }).ToArray();

		// The main menu with the typewriter's key widgets for the letters and the space bar, which it types by.
		static GameProcess WithProfiles(params string[] names)
		{
			var game = new GameProcess();
			// Each letter and "Space" becomes a child frame of this keyboard frame, which sits
			// inside the typewriter frame written as the main menu scene.
			var keyboard = new Frame { Id = "@KeyBoard_Ani" };
			foreach (var key in Letters) {
				keyboard.AddNode(new Frame { Id = key });
			}
			var typewriter = new Frame { Id = ">TypeWriter_Ani" };
			typewriter.AddNode(keyboard);
			TestScenes.WriteScene(game.Folder, "Shell/MainMenu.scene", typewriter);
			// With no names no save file is written, so the tests that call WithProfiles() begin
			// by typing a name.
			if (names.Length > 0) {
				var data = new AppData();
				// CurrentProfile keeps its AppData default; the loop adds profiles in the given
				// order, so "A" is index 0.
				data.Profiles.AddRange(names.Select(n => new Profile(n)));
				Save(game, data);
			}
			return game;
		}

		/// <summary>
		/// Internal so StartTests can reuse it; the data folder is created first because a fresh
		/// game folder has none.
		/// </summary>
		internal static void Save(GameProcess game, AppData data)
		{
			GameModel.Populate();
			Directory.CreateDirectory(game.DataFolder);
			Serialization.WriteObjectToFile(game.AppDataPath, data);
		}

		static AppData Run(GameProcess game, string input)
		{
			// StartTests shows that without "--NoLauncher" the game exits at its first frame, so
			// every scripted run here passes it.
			game.Run(input, "--NoLauncher");
			// The game's output is the failure message, so a failing run shows its log.
			Assert.True(game.ExitCode == 0, game.Output);
			return game.ReadAppData();
		}

		[Fact]
		public void TypingANameAndEnterMakesTheProfileCurrentThenAsksItsDifficulty()
		{
			// The script types Bob, confirms with Enter, waits for the difficulty dialog and picks
			// the advanced preset before OK.
			var data = Run(WithProfiles(), "wait 1\ntype Bob\nkey Enter\nwait 3\nclick >BtnAdvanced\nclick @BtnOk\nwait 1\n");
			Assert.Equal(new[] { "Bob" }, data.Profiles.Select(p => p.Name));
			Assert.Equal(0, data.CurrentProfile);
			// Settings are compared through ToString, so two separately made objects with equal
			// values match.
			Assert.Equal(DifficultySettings.CreateAdvancedLevel().ToString(), data.Profiles[0].DifficultySettings.ToString());
		}

		[Fact]
		public void ProfilesDialogSwitchesDeletesAfterYesAndAddsANewOne()
		{
			// B is made current and deleted; delete is then off with A alone; the new profile is current.
			var game = WithProfiles("A", "B");
			var data = Run(game, "wait 1\nclick @BtnChangeProfile\nclick @BtnPlayer02\nclick @BtnDelete\nclick @BtnYes\nwait 1\nclick @BtnDelete\nclick @BtnYes\n" +
				"click @BtnNew\ntype Cy\nkey Enter\nwait 3\nclick @BtnOk\nwait 1\n");
			// This miss message is the script's evidence that the second delete did not open a
			// confirmation.
			Assert.Contains("No visible widget to click: @BtnYes", game.Output);
			Assert.Equal(new[] { "A", "Cy" }, data.Profiles.Select(p => p.Name));
			Assert.Equal(1, data.CurrentProfile);
		}

		[Fact]
		public void YesClickedAgainWhileTheConfirmationHidesDeletesOnlyOneProfile()
		{
			var game = WithProfiles("A", "B", "C");
			// The confirmation scene is slow to hide, so the second Yes click reaches it while it
			// is still hiding; only B, index 1, may go.
			TestScenes.WriteSlowToHide(game.Folder, "Shell/Confirmation.scene");
			var data = Run(game, "wait 1\nclick @BtnChangeProfile\nclick @BtnPlayer02\nclick @BtnDelete\nclick @BtnYes\nclick @BtnYes\nwait 1\n");
			Assert.Equal(new[] { "A", "C" }, data.Profiles.Select(p => p.Name));
		}

		[Fact]
		public void CustomDifficultyEditsTheChosenPresetAndKeepsTheChoices()
		{
			// The sliders' middles are 60.6 and 45 seconds.
			var game = WithProfiles();
			TestScenes.WriteScene(game.Folder, "Shell/Difficulty.scene",
				new Slider { Id = "@TimeHintSlider", Position = new Vector2(100, 100), Size = new Vector2(200, 20), RangeMax = 121.2f },
				new Slider { Id = "@TimeSolveSlider", Position = new Vector2(100, 200), Size = new Vector2(200, 20), RangeMin = 30, RangeMax = 60 });
			// Expert is picked, then Custom; the expected value is the expert preset with the two
			// toggles on, so Custom edits the last chosen preset.
			var data = Run(game, "wait 1\ntype Bob\nkey Enter\nwait 3\nclick >BtnExpert\nclick >BtnCustom\nclick @Objectives\nclick @SolvePuzzles\n" +
				"click @TimeHintSlider\nclick @TimeSolveSlider\nclick @BtnOk\nwait 1\n");
			var expected = DifficultySettings.CreateExpertLevel();
			expected.IsObjectivesOn = true;
			expected.IsSolveOn = true;
			// A click lands in a slider's middle; 60.6 is stored as the whole 61, while 45 is
			// exact.
			expected.HintRechangeTime = 61;
			expected.SolveRechargeTime = 45;
			Assert.Equal(expected.ToString(), data.Profiles[0].DifficultySettings.ToString());
		}

		[Fact]
		public void CustomForcesTheTutorialOffAndLocksItsCheckbox()
		{
			// No preset is picked, yet casual is expected, so Custom starts from casual; the
			// Tutorial click leaves the tutorial off.
			var data = Run(WithProfiles(), "wait 1\ntype Bob\nkey Enter\nwait 3\nclick >BtnCustom\nclick @Tutorial\nclick @BtnOk\nwait 1\n");
			var expected = DifficultySettings.CreateCasualLevel();
			expected.IsTutorialOn = false;
			Assert.Equal(expected.ToString(), data.Profiles[0].DifficultySettings.ToString());
		}

		[Fact]
		public void NamesAreTrimmedCappedAtSixteenAndNeitherEmptyNorExisting()
		{
			// An empty Enter, " Bob " as Bob; then from the profiles dialog Bob again, cleared, and 20 letters.
			var data = Run(WithProfiles(), "wait 1\nclick @BtnInvite\nkey Enter\ntype  Bob \nkey Enter\nwait 3\nclick @BtnOk\nwait 1\n" +
				"click @BtnChangeProfile\nclick @BtnNew\ntype Bob\nkey Enter\nwait 3\nkey BackSpace\nkey BackSpace\nkey BackSpace\n" +
				"type abcdefghijklmnopqrst\nkey Enter\nwait 3\nclick @BtnOk\nwait 1\n");
			// After three BackSpaces clear the refused "Bob", the 20 letters a to t are cut to
			// their first 16, a to p.
			Assert.Equal(new[] { "Bob", "abcdefghijklmnop" }, data.Profiles.Select(p => p.Name));
		}

		[Fact]
		public void EscapeCancelsTheNameOnlyWhenANamedProfileCanStayCurrent()
		{
			// Refused for the only, unnamed profile (typing goes on); taken from the profiles dialog (Zed is dropped).
			var data = Run(WithProfiles(), "wait 1\ntype Bo\nkey Escape\ntype b\nkey Enter\nwait 3\nclick @BtnOk\nwait 1\n" +
				"click @BtnChangeProfile\nclick @BtnNew\ntype Zed\nkey Escape\nkey Enter\nwait 3\n");
			// The first run's "Bo" plus the later "b" makes "Bob", since the refused Escape kept
			// the typed text.
			Assert.Equal(new[] { "Bob" }, data.Profiles.Select(p => p.Name));
		}

		[Fact]
		public void DeleteAnsweredNoKeepsTheProfileAndNewIsOffAtFive()
		{
			var data = Run(WithProfiles("A", "B"), "wait 1\nclick @BtnChangeProfile\nclick @BtnDelete\nclick @BtnNo\nwait 1\nclick @BtnOk\nwait 1\n");
			Assert.Equal(new[] { "A", "B" }, data.Profiles.Select(p => p.Name));
			// The dialog stays after New, so C can be chosen.
			data = Run(WithProfiles("A", "B", "C", "D", "E"), "wait 1\nclick @BtnChangeProfile\nclick @BtnNew\nwait 1\nclick @BtnPlayer03\nwait 1\n");
			// Five profiles before and after New, so New added nothing; Player03 then selects C at
			// index 2.
			Assert.Equal(5, data.Profiles.Count);
			Assert.Equal(2, data.CurrentProfile);
		}

		[Fact]
		public void AStoredCurrentProfileOutOfRangeFallsBackToTheFirst()
		{
			var game = WithProfiles();
			// Index 2 is out of range for a single profile; one second of play is enough for the
			// game to save 0 instead.
			var data = new AppData { CurrentProfile = 2 };
			data.Profiles.Add(new Profile("A"));
			Save(game, data);
			Assert.Equal(0, Run(game, "wait 1\n").CurrentProfile);
		}
	}
}
