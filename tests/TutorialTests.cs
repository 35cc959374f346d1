/*
 * Plays the story's start under different tutorial choices, then checks which clicks missed and
 * the tutorial state saved in the first profile's game. Story writes the story scenes with a
 * slow-hiding tutorial overlay, Play presses play, Clicks turns ids into a script, Misses collects
 * miss lines after a clean exit, and SavedGame loads the "Story" game. ToolsTests reuses Misses.
 */
using System.Linq;
using MM6.Gameplay;
using MM6.Gameplay.TutorialHelpers;
using Xunit;

namespace MM6.Tests
{
	public class TutorialTests
	{
		const string Play = "wait 1\nclick @BtnPlay\nwait 3\n";
		/// <summary>
		/// These flags skip the launcher, splash, name entry and second intro, so Play is the first
		/// step.
		/// </summary>
		static readonly string[] Args = { "--NoLauncher", "--NoSplash", "--NoEnterName", "--NoSecondIntro" };

		// The story's start, with the tutorial overlay's scene slow to hide.
		internal static GameProcess Story()
		{
			var game = TestScenes.Story(new GameProcess());
			TestScenes.WriteSlowToHide(game.Folder, "Shell/Tutorial.scene");
			return game;
		}

		// The story's first steps up to the house door, after which the window close-up's exit opens.
		internal static readonly string[] ToTheHouseDoor = { "MailboxArea", "DiaryArea", "NoteArea", "NoteArea2", "ConvertArea", "ConvertArea", "ConvertArea", "@BtnClose", "HouseDoorArea" };

		internal static string Clicks(params string[] ids)
		{
			// Clicks("A", "B") gives "click A\nwait 2\nclick B\nwait 2\n".
			return string.Concat(ids.Select(id => "click " + id + "\nwait 2\n"));
		}

		internal static string[] Misses(GameProcess game)
		{
			Assert.True(game.ExitCode == 0, game.Output);
			// Lines are trimmed so a trailing carriage return does not spoil comparisons.
			return game.Output.Split('\n').Where(l => l.StartsWith("No visible widget")).Select(l => l.Trim()).ToArray();
		}

		internal static Game SavedGame(GameProcess game)
		{
			var profile = game.ReadAppData().Profiles[0];
			// SetGame("Story") loads the saved game into profile.Game.
			profile.SetGame("Story");
			return profile.Game;
		}

		[Fact]
		public void TheHelpOfferSetsTheModeTheFirstTutorialShowsAndSkipTurnsTutorialsOff()
		{
			var game = Story().Run(Play + "click @BtnFullTutorial\nwait 2\nclick @BtnSkip\nwait 1\nclick @BtnSkip\n", Args);
			// The second Skip misses, so the first turned tutorials off: mode 0 and none current.
			Assert.Equal(new[] { "No visible widget to click: @BtnSkip" }, Misses(game));
			var tutorial = SavedGame(game).Tutorial;
			Assert.Equal(0, tutorial.Mode);
			Assert.Null(tutorial.CurrentTutorial);
		}

		[Fact]
		public void FeaturesOnlyLeavesOutTheFirstTutorialWhileNoTutorialAndTheFlagShowNone()
		{
			// The window close-up's coin tutorial is one of the subset; its button for the subset is hidden.
			var features = Story().Run(Play + "click @BtnFeaturesTutorial\nwait 2\nclick @Win\n" + Clicks(ToTheHouseDoor) + Clicks("ExitToWindowCU") + "wait 3\nclick @BtnFeaturesOnly\nclick @Win\n", Args);
			Assert.Equal(new[] { "No visible widget to click: @Win", "No visible widget to click: @BtnFeaturesOnly" }, Misses(features));
			// Features-only mode is saved as 2, no tutorial as 0, and the flag run as 1.
			Assert.Equal(2, SavedGame(features).Tutorial.Mode);
			var none = Story().Run(Play + "click @BtnNoTutorial\nwait 2\nclick @Win\n", Args);
			Assert.Equal(new[] { "No visible widget to click: @Win" }, Misses(none));
			Assert.Equal(0, SavedGame(none).Tutorial.Mode);
			var flag = Story().Run(Play + "click @Win\nclick MailboxArea\nwait 2\n", Args.Concat(new[] { "--NoTutorial" }).ToArray());
			Assert.Equal(new[] { "No visible widget to click: @Win" }, Misses(flag));
			var game = SavedGame(flag);
			Assert.Equal(1, game.Tutorial.Mode);
			// With "--NoTutorial" the mailbox area is disabled after its click.
			Assert.False(game.Locations.A01_Study_Ext["MailboxArea"].Enabled);
		}

		[Fact]
		public void ATutorialLeftOnScreenComesBackOnTheNextPlay()
		{
			var game = Story().Run(Play + "click @BtnFullTutorial\nwait 2\n", Args);
			// The first run ends with the first tutorial still on screen; the second run on the
			// same folder shows it again.
			Assert.Equal(TutorialType.InteractWithObjects, SavedGame(game).Tutorial.CurrentTutorial.TutorialType);
			game.Run(Play + "wait 1\nclick @Win\nwait 1\n", Args);
			Assert.Empty(Misses(game));
			Assert.Null(SavedGame(game).Tutorial.CurrentTutorial);
		}

		[Fact]
		public void TheMapTutorialShowsOnlyTheFirstTimeTheMapOpens()
		{
			// The map looks for the scenario's next steps in every location.
			var game = Story();
			// Scenes for every Location subclass outside A01, so the map can search each location.
			foreach (var location in typeof(Location).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Location)))) {
				if (!location.Name.StartsWith("A01")) {
					TestScenes.Write(game.Folder, location, location.Name);
				}
			}
			// The compass opens twice; only the second @Win click misses, since the map tutorial
			// showed only the first time.
			game.Run(Play + "click @BtnFullTutorial\nwait 2\nclick MailboxArea\nwait 2\nclick @BtnCompass\nwait 3\nclick @Win\nwait 2\nclick @BtnClose\nwait 2\nclick @BtnCompass\nwait 3\nclick @Win\n", Args);
			Assert.Equal(new[] { "No visible widget to click: @Win" }, Misses(game));
		}
	}
}
