/*
 * End-to-end tests of the raven room. Each test saves a profile, runs the game with a script of
 * waits and clicks plus command-line switches, then checks two things: which clicks found no
 * visible widget, and what the saved profile holds. A miss proves a screen or button was absent at
 * that moment.
 */
using System.Linq;
using Lime;
using MM6.RavenRelated;
using Xunit;

namespace MM6.Tests
{
	public class RavenRoomTests
	{
		/// <summary>
		/// Switches shared by the story-based tests so the run starts straight at the menu.
		/// </summary>
		static readonly string[] Args = { "--NoLauncher", "--NoSplash", "--NoEnterName", "--NoSecondIntro", "--NoTutorial" };

		// The profile saved beforehand, and the buy dialog's scene, whose cost label holds the price format.
		static GameProcess With(GameProcess game, Profile profile)
		{
			TestScenes.WriteScene(game.Folder, "Shell/RavenRoomBuyDialog.scene", new SimpleText { Id = "@Cost", Text = "Cost: {0}" });
			var data = new AppData();
			data.Profiles.Add(profile);
			// Saved before Run so the game loads this profile at start.
			ProfileTests.Save(game, data);
			return game;
		}

		[Fact]
		public void BuyingAnAccessorySpendsItsPriceAndRecordsIt()
		{
			// The second click on the perch finds it bought: no buy dialog again.
			var game = With(new GameProcess(), new Profile("Player") { CoinsCollected = 3 }).Run("wait 1\nclick @BtnRavenRoom\nwait 2\nclick PerchGroup\nwait 2\nclick @BtnYes\nwait 3\nclick PerchGroup\nwait 2\nclick @BtnYes\nwait 2\nclick @BtnClose\nwait 2\n", "--NoLauncher", "--NoSplash", "--RavenRoomUnlocked");
			Assert.Equal(new[] { "No visible widget to click: @BtnYes" }, TutorialTests.Misses(game));
			var profile = game.ReadAppData().Profiles[0];
			Assert.Equal(2, profile.CoinsCollected);
			Assert.True(profile.RavenAccessories.IsBought(RavenAccesory.Perch));
		}

		[Fact]
		public void DecliningOrTooFewCoinsBuyNothing()
		{
			// The feeder costs 3 and is declined; the camera costs 10, so its dialog only tells so.
			var game = With(new GameProcess(), new Profile("Player") { CoinsCollected = 3 }).Run("wait 1\nclick @BtnRavenRoom\nwait 2\nclick Raven_FeederGroup\nwait 2\nclick @BtnNo\nwait 2\nclick CameraGroup\nwait 2\nclick @BtnYes\nclick @BtnOk\nwait 2\n", "--NoLauncher", "--NoSplash", "--RavenRoomUnlocked");
			// The single miss is the camera dialog's @BtnYes. Its @BtnOk is found, so that dialog
			// offers only acknowledgement.
			Assert.Equal(new[] { "No visible widget to click: @BtnYes" }, TutorialTests.Misses(game));
			var profile = game.ReadAppData().Profiles[0];
			Assert.Equal(3, profile.CoinsCollected);
			Assert.False(profile.RavenAccessories.IsBought(RavenAccesory.Raven_Feeder));
			Assert.False(profile.RavenAccessories.IsBought(RavenAccesory.Camera));
		}

		[Fact]
		public void TheRoomOpensFromTheCoinMeterAndTheMenuOnlyOnceUnlocked()
		{
			// The menu's button shows only once a game is played.
			const string input = "wait 1\nclick @BtnRavenRoom\nclick @BtnPlay\nwait 3\nclick @BtnCoinMeter\nwait 2\nclick @BtnClose\nwait 2\nclick @BtnMenu\nwait 1\nclick @BtnMainMenu\nwait 3\nclick @BtnRavenRoom\nwait 2\nclick PerchGroup\nwait 2\n";
			var locked = With(TutorialTests.Story(), new Profile("Player")).Run(input, Args);
			// When locked, the first menu button is missing. The coin meter opens no room, so
			// @BtnClose misses. After returning to the menu the button is still missing, so
			// PerchGroup never appears.
			Assert.Equal(new[] { "@BtnRavenRoom", "@BtnClose", "@BtnRavenRoom", "PerchGroup" }.Select(id => "No visible widget to click: " + id), TutorialTests.Misses(locked));
			var unlocked = With(TutorialTests.Story(), new Profile("Player") { IsRavenRoomUnlocked = true }).Run(input, Args);
			// Only the first click misses, before any game is played.
			Assert.Equal(new[] { "No visible widget to click: @BtnRavenRoom" }, TutorialTests.Misses(unlocked));
		}

		[Fact]
		public void ACoinAndACloverPickedUpAreCountedInTheProfileOnce()
		{
			// The story's start up to the clover and the window close-up's coin.
			var game = TutorialTests.Story();
			game.Run("wait 1\nclick @BtnPlay\nwait 3\n" + TutorialTests.Clicks(TutorialTests.ToTheHouseDoor) + TutorialTests.Clicks("Clover", "Clover", "ExitToWindowCU", "Raven_Coin", "Raven_Coin"), Args);
			// The repeated Clover and Raven_Coin clicks miss because each pickup disappears, which
			// keeps both counts at 1.
			Assert.Equal(new[] { "No visible widget to click: Clover", "No visible widget to click: Raven_Coin" }, TutorialTests.Misses(game));
			var profile = game.ReadAppData().Profiles[0];
			Assert.Equal(1, profile.CoinsCollected);
			Assert.Equal(1, profile.CloversCollected);
		}
	}
}
