using System.IO;
using System.Linq;
using Lime;
using Xunit;

namespace MM6.Tests
{
	public class ProfileTests
	{
		// The main-menu scene with the typewriter's key widgets for these keys; the rest of it is blank
		// (the test's own folder has no bundle), so the menu's other lookups still make placeholders.
		static GameProcess WithKeys(params string[] keys)
		{
			var game = new GameProcess();
			GameModel.Populate();
			var scene = new Frame("Shell/MainMenu.scene");
			var keyboard = new Frame { Id = "@KeyBoard_Ani" };
			keyboard.AddToNode(new Frame { Id = ">TypeWriter_Ani" });
			keyboard.Parent.AddToNode(scene);
			foreach (var key in keys) {
				keyboard.AddNode(new Frame { Id = key });
			}
			var path = Path.Combine(game.Folder, "Data.Desktop", "Shell", "MainMenu.scene");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var stream = File.Create(path)) {
				Serialization.Serializer.Serialize(stream, scene);
			}
			return game;
		}

		static GameProcess WithProfiles(GameProcess game, params string[] names)
		{
			GameModel.Populate();
			var data = new AppData();
			data.Profiles.AddRange(names.Select(n => new Profile(n)));
			Directory.CreateDirectory(game.DataFolder);
			Serialization.WriteObjectToFile(game.AppDataPath, data);
			return game;
		}

		[Fact]
		public void TypingANameAndEnterAddsTheProfileThenAsksTheDifficulty()
		{
			var game = WithKeys("B", "O").Run("wait 1\ntype Bob\nkey Enter\nwait 3\nclick >BtnExpert\nclick @BtnOk\nwait 1\n", "--NoLauncher", "--NoSplash");
			Assert.True(game.ExitCode == 0, game.Output);
			var data = game.ReadAppData();
			Assert.Equal(new[] { "Bob" }, data.Profiles.Select(p => p.Name));
			Assert.Equal(0, data.CurrentProfile);
			Assert.Equal(120, data.Profiles[0].DifficultySettings.HintRechangeTime);
			Assert.DoesNotContain("No visible widget", game.Output);
		}
	}
}
