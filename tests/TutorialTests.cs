using System;
using System.IO;
using System.Linq;
using Kumquat;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.TutorialHelpers;
using Xunit;

namespace MM6.Tests
{
	public class TutorialTests
	{
		// The tutorial overlay's scene, whose hide animation takes a moment, so its buttons still take the click that
		// closes it.
		static GameProcess Story()
		{
			var game = Story();
			var scene = new Frame("none");
			scene.Markers.Add(new Marker { Id = "Hide", Frame = 0 });
			scene.Markers.AddStopMarker("Hidden", 4);
			Serialization.WriteObjectToFile(Path.Combine(game.Folder, "Data.Desktop", "Shell", "Tutorial.scene"), scene);
			return game;
		}

		[Fact]
		public void Scratch()
		{
			var game = Story().Run("wait 3\nclick @BtnPlay\nwait 10\nclick @BtnFullTutorial\nwait 3\nclick @BtnSkip\nwait 1\nclick @BtnSkip\nwait 3\n", "--NoLauncher", "--NoSplash", "--NoEnterName", "--NoSecondIntro");
			var profile = game.ReadAppData().Profiles[0];
			profile.SetGame("Story");
			Assert.True(false, game.Output + profile.Game.Tutorial.Mode + " " + (profile.Game.Tutorial.CurrentTutorial == null));
		}
	}
}
