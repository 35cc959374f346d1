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
			var game = new GameProcess().Run("wait 10\n", "--NoEnterName");
			Assert.Equal(0, game.ExitCode);
			Assert.Null(game.ReadAppData().Profiles[0].Name);
		}
	}
}
