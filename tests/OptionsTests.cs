using System.IO;
using Lime;
using Xunit;

namespace MM6.Tests
{
	public class OptionsTests
	{
		// The options scene with sized volume sliders (a click sets a slider from where it falls on it); the
		// rest of it is blank, so its other lookups make placeholders.
		static GameProcess WithSliders()
		{
			var game = new GameProcess();
			GameModel.Populate();
			var scene = new Frame("Shell/Options.scene");
			foreach (var id in new[] { "@Music_Slider", "@Sound_Slider" }) {
				scene.AddNode(new Slider { Id = id, Size = new Vector2(200, 20) });
			}
			var path = Path.Combine(game.Folder, "Data.Desktop", "Shell", "Options.scene");
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			using (var stream = File.Create(path)) {
				Serialization.Serializer.Serialize(stream, scene);
			}
			return game;
		}

		[Fact]
		public void OptionsFromTheMainMenuChangeTheSettingsAndSaveThem()
		{
			var game = WithSliders().Run("wait 1\nclick @BtnOptions\nclick @CheckVoices\nclick @CheckCursors\nclick @CheckFullScreen\nclick @CheckWideScreen\nclick @Music_Slider\nclick @Sound_Slider\nclick @BtnOk\nwait 1\n", "--NoLauncher", "--NoSplash", "--NoEnterName");
			Assert.True(game.ExitCode == 0, game.Output);
			var data = game.ReadAppData();
			System.Console.WriteLine(game.Output);
			Assert.False(data.IsVoiceOversEnabled);
			Assert.False(data.IsCursorAnimated);
			Assert.False(data.IsFullScreen);
			Assert.True(data.IsWideScreen);
			Assert.Equal(0.25f, data.MusicVolume, 3);
			Assert.Equal(0.25f, data.EffectsVolume, 3);
		}
	}
}
