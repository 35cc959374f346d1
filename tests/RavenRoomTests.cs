using System.IO;
using Lime;
using MM6.RavenRelated;
using Xunit;

namespace MM6.Tests
{
	public class RavenRoomTests
	{
		// A profile with these coins, and the buy dialog's scene, whose cost label holds the price format.
		static GameProcess WithCoins(int coins)
		{
			var game = new GameProcess();
			GameModel.Populate();
			var scene = new Frame("Shell/RavenRoomBuyDialog.scene");
			scene.AddNode(new SimpleText { Id = "@Cost", Text = "Cost: {0}" });
			var path = Path.Combine(game.Folder, "Data.Desktop", "Shell", "RavenRoomBuyDialog.scene");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var stream = File.Create(path)) {
				Serialization.Serializer.Serialize(stream, scene);
			}
			var data = new AppData();
			data.Profiles.Add(new Profile("Player") { CoinsCollected = coins });
			Directory.CreateDirectory(game.DataFolder);
			Serialization.WriteObjectToFile(game.AppDataPath, data);
			return game;
		}

		[Fact]
		public void BuyingAnAccessorySpendsItsPriceAndRecordsIt()
		{
			var game = WithCoins(3).Run("wait 3\nclick @BtnRavenRoom\nwait 2\nclick PerchGroup\nwait 2\nclick @BtnYes\nwait 3\nclick PerchGroup\nwait 2\nclick @BtnYes\nwait 2\nclick @BtnClose\nwait 2\n", "--NoLauncher", "--NoSplash", "--RavenRoomUnlocked");
			Assert.True(game.ExitCode == 0, game.Output);
			var profile = game.ReadAppData().Profiles[0];
			Assert.Equal(2, profile.CoinsCollected);
			Assert.True(profile.RavenAccessories.IsBought(RavenAccesory.Perch));
			Assert.Equal("No visible widget to click: @BtnYes", game.Output.Trim());
		}
	}
}
