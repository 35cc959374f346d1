/*
 * Builds a game folder that holds a scene for every location and a warehouse of the flow's tools,
 * then drives the game under mono with --Cheats through key and click scripts on its standard
 * input. ToolScenes.AllLocations prepares the folder and must run before ToolScenes.Play, which
 * starts the story and returns the game the run saved. Each CheatsTests case checks what its keys
 * leave behind: files in the working folder, lines of the game's output, or the saved game.
 */
using System;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Reflection;
using Kumquat;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.ScenarioHelpers;
using Xunit;

namespace MM6.Tests
{
	// The story's scenes (TestScenes) and a scene for every other location, each item its own hidden-object
	// group; a warehouse of every tool the story's flow names. The game runs three
	// levels below its folder, from where the editors write into the folder (their ../../..).
	public static class ToolScenes
	{
		public static string WorkingFolder(GameProcess game)
		{
			return Path.Combine(game.Folder, "MM6", "bin", "Debug");
		}

		/// <summary>
		/// Story runs first, and a location's scene is written only where no file exists yet, so
		/// the story's own scenes stay as they are. The other scenes hold one Item per declared
		/// Item property, with Id and GroupId both set to the property's name, and their exits lead
		/// to A01_Study_Ext.
		/// </summary>
		public static GameProcess AllLocations(GameProcess game)
		{
			TestScenes.Story(game);
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			foreach (var type in typeof(Location).Assembly.GetTypes().Where(t => t.IsSubclassOf(typeof(Location)))) {
				var path = (string)type.GetMethod("GetPath", flags).Invoke(Activator.CreateInstance(type), null);
				if (!File.Exists(Path.Combine(game.Folder, "Data.Desktop", path))) {
					var items = type.GetProperties(flags | BindingFlags.DeclaredOnly).Where(p => typeof(Item).IsAssignableFrom(p.PropertyType));
					TestScenes.Write(game.Folder, type, "A01_Study_Ext", items.Select(p => {
						var item = (Item)Activator.CreateInstance(p.PropertyType);
						item.Id = item.GroupId = p.Name;
						return (Node)item;
					}).ToArray());
				}
			}
			var flow = new Flow();
			flow.CreateFlow();
			var warehouse = new Warehouse();
			// The ids come from every StepUse and StepTake, then "Raven". A null ToolId is stored
			// under "Raven" with a null GroupId, but the "Raven" at the end overwrites that entry.
			// Repeated ids overwrite the same key, so each tool appears once.
			foreach (var id in flow.Steps.OfType<StepUse>().Select(s => s.ToolId).Concat(flow.Steps.OfType<StepTake>().Select(s => s.ToolId)).Concat(new[] { "Raven" })) {
				warehouse.Tools[id ?? "Raven"] = new Tool { Id = id ?? "Raven", GroupId = id };
			}
			// Overwrites the warehouse that Story wrote with the flow's tools.
			Serialization.WriteObjectToFile(Path.Combine(game.Folder, "Data.Desktop", "Warehouse"), warehouse);
			Directory.CreateDirectory(WorkingFolder(game));
			// Comes after every write into Folder/Data.Desktop, because the bundle is not there
			// once it has moved; setting WorkingFolder makes Start run the game beside the moved
			// bundle.
			Directory.Move(Path.Combine(game.Folder, "Data.Desktop"), Path.Combine(WorkingFolder(game), "Data.Desktop"));
			game.WorkingFolder = WorkingFolder(game);
			return game;
		}

		public static readonly string[] GameFlags = { "--NoLauncher", "--Cheats", "--NoSplash", "--NoEnterName", "--NoTutorial" };

		// Plays the story with cheats on, the input given once the start location shows; the game saved at the end.
		public static Game Play(GameProcess game, string input)
		{
			// The game gets one second to reach the main menu and three seconds after Play before
			// the caller's input starts.
			game.Run("wait 1\nclick @BtnPlay\nwait 3\n" + input, GameFlags);
			// The run fails on a nonzero exit or if the output contains "No visible widget".
			Assert.True(game.ExitCode == 0 && !game.Output.Contains("No visible widget"), game.Output);
			return TutorialTests.SavedGame(game);
		}
	}

	public class CheatsTests
	{
		[Fact]
		public void KeysOnTheMainMenuDumpTheWorldShootTheScreenAndPickTheStartLocation()
		{
			// F7 writes World.xml and F8 a screenshot. The first F2 picks the first location name,
			// so four presses pick the fourth, A02_Foyer, which Play then opens.
			var game = ToolScenes.AllLocations(new GameProcess()).Run("wait 1\nkey F7\nkey F8\nkey F2\nkey F2\nkey F2\nkey F2\nclick @BtnPlay\nwait 1\n", ToolScenes.GameFlags);
			Assert.True(game.ExitCode == 0, game.Output);
			var folder = ToolScenes.WorkingFolder(game);
			Assert.Contains("<Movie Id=\"@BtnPlay\" />", File.ReadAllText(Path.Combine(folder, "World.xml")));
			using (var screenshot = new Bitmap(Directory.GetFiles(folder, "Screenshot *.png").Single())) {
				Assert.Equal(new System.Drawing.Size(1024, 768), screenshot.Size);
			}
			Assert.Contains("Start location: A02_Foyer", game.Output);
			var foyer = TutorialTests.SavedGame(game).CurrentLocation;
			Assert.Equal("A02_Foyer", foyer.Id);
			// The wrench it keeps in step with the table close-up was not taken there.
			Assert.False(foyer.IsFlagSet(Flags.TakeTool("Wrench")));
		}

		[Fact]
		public void F2GoesThroughTheLocationsInNameOrderThenBackToTheUsualStart()
		{
			var names = Utils.GetAllLocationNames();
			// Pressing names.Count + 1 times lists every name once and then wraps: with three
			// names, four presses print the three and then "(usual)". No bundle is written and
			// --NoTutorial is not given.
			var game = new GameProcess().Run("wait 1\n" + string.Concat(Enumerable.Repeat("key F2\n", names.Count + 1)), "--NoLauncher", "--Cheats", "--NoSplash", "--NoEnterName");
			Assert.Equal(names.Select(n => "Start location: " + n).Concat(new[] { "Start location: (usual)" }), game.Output.Split('\n').Where(l => l.StartsWith("Start location: ")));
		}

		[Fact]
		public void WithoutTheCheatsFlagTheKeysDoNothing()
		{
			var game = new GameProcess().Run("wait 1\nkey F2\nkey F6\nkey F7\nkey F8\n", "--NoLauncher", "--NoSplash", "--NoEnterName");
			Assert.True(game.ExitCode == 0, game.Output);
			// Only the data folder under .config exists, so neither F7 nor F8 wrote a file.
			Assert.Equal(new[] { ".config" }, Directory.GetFileSystemEntries(game.Folder).Select(Path.GetFileName));
			Assert.DoesNotContain("Start location", game.Output);
			Assert.DoesNotContain("Testing started", game.Output);
		}

		[Fact]
		public void F1PicksAToolIntoTheInventory()
		{
			var game = ToolScenes.Play(ToolScenes.AllLocations(new GameProcess()), "key F1\nwait 1\nclick BirdSeed\nwait 1\n");
			Assert.Contains("BirdSeed", game.Inventory.ToolNames);
		}

		[Fact]
		public void F4EditsTheMusicOfTheLocation()
		{
			// The music is expected to keep the track Ingame1 and end up looped and not exclusive.
			var game = ToolScenes.Play(ToolScenes.AllLocations(new GameProcess()), "key F4\nwait 1\nclick >BtnLooped\nclick >BtnStopOnExit\nclick @BtnOk\nwait 1\n");
			var music = game.Locations.A01_Study_Ext.Music;
			Assert.Equal(new object[] { "Ingame1", true, false }, new object[] { music.TrackName, music.IsLooped, music.IsExclusive });
		}

		[Fact]
		public void F5AutoPlaysTheScenarioUntilAStepFailsForHalfASecondOrF5Again()
		{
			// The bundle has no routes, so the first step away from the start location fails.
			var process = ToolScenes.AllLocations(new GameProcess());
			var game = ToolScenes.Play(process, "key F5\nwait 5\n");
			// In the first run F5 completes the first eight steps and then stops by itself. In the
			// second run the second F5 stops it before any step past the first.
			Assert.Equal(8, game.Scenario.Flow.Steps.TakeWhile(s => s.IsComplete).Count());
			Assert.Contains("AutoPlay: Stopped by delay.", process.Output);
			process = ToolScenes.AllLocations(new GameProcess());
			game = ToolScenes.Play(process, "key F5\nkey F5\nwait 5\n");
			Assert.Equal(1, game.Scenario.Flow.Steps.Count(s => s.IsComplete));
			Assert.Contains("AutoPlay: Stopped.", process.Output);
			Assert.DoesNotContain("AutoPlay: Stopped by delay.", process.Output);
		}

		[Fact]
		public void F6ChecksTheBundleAndReportsWhatItLacks()
		{
			var game = new GameProcess();
			// Of the twelve checks, the expected failures include the exit to Nowhere, the missing
			// Creak sound and the text with no font name.
			TestScenes.WriteScene(game.Folder, "Locations/Test.scene", new ExitArea { Id = "ExitToNowhere", ExitTo = "Nowhere" }, new ExitArea { Id = "ExitToFoyer", ExitTo = "A02_Foyer" },
				new Audio { Id = "Creak", Sample = new SerializableSample("Audio/Sounds/Creak") }, new Audio { Id = "Knock", Sample = new SerializableSample("Audio/Sounds/Knock") },
				new SimpleText { Id = "Plaque", Text = "Foyer" });
			Directory.CreateDirectory(Path.Combine(game.Folder, "Data.Desktop", "Audio", "Sounds"));
			// An empty Knock.sound is enough for Knock to pass, so Creak is the only sound
			// reported.
			File.WriteAllText(Path.Combine(game.Folder, "Data.Desktop", "Audio", "Sounds", "Knock.sound"), "");
			game.Run("wait 1\nkey F6\n", "--NoLauncher", "--Cheats", "--NoSplash", "--NoEnterName");
			// Only the report, starting at "Testing started.", is checked, so output before it
			// cannot match by chance.
			var report = game.Output.Substring(game.Output.IndexOf("Testing started."));
			Assert.Contains("[+]All cursor names correct.\n", report);
			Assert.Contains("[-]All exit areas correct.\n  /ExitToNowhere: ExitTo heads to Nowhere, and there is no such place.\n[", report);
			Assert.Contains("[-]All exit areas have correct cursors\n  For this test Game must be started.\n", report);
			Assert.Contains("[-]All sounds exist.\n  /Creak: no file\n[", report);
			Assert.Contains("[-]All text fonts are correct.\n  /Plaque: no font name\n[", report);
			Assert.Contains("12 tests complete. 7 FAILED.", report);
		}

		[Fact]
		public void ShiftF8ExportsTheLocationsImagesAsLayersWeldedByThePngWelder()
		{
			// Needs an X display because the export reads the screen.
			var game = TestScenes.Story(new GameProcess { OnXDisplay = true });
			var scenePath = Path.Combine(game.Folder, "Data.Desktop", "Locations", "Chapter_A", "A01_Study_Ext", "A01_Study_Ext.scene");
			var scene = Serialization.ReadObjectFromFile<Frame>(scenePath);
			// Adds an image node to the scene, which must come out as a layer named 000_Sky.png.
			scene.AddNode(new Lime.Image { Id = "Sky", Texture = new SerializableTexture("Backgrounds/Sky") });
			Serialization.WriteObjectToFile(scenePath, scene);
			// The welder goes where the README says, under a name with a backslash (which Mono maps in a whole path).
			var bin = Path.GetDirectoryName(new Uri(typeof(GameProcess).Assembly.CodeBase).LocalPath);
			// cp finishes before the game starts, so the welder is in place when Shift+F8 runs it.
			System.Diagnostics.Process.Start("cp", string.Format("\"{0}\" \"{1}\"", Path.Combine(bin, "PngWelder.exe"), Path.Combine(game.Folder, "Tools\\PngWelder.exe"))).WaitForExit();
			ToolScenes.Play(game, "key ShiftLeft+F8\n");
			var layers = Path.Combine(game.Folder, "Layers", "A01_Study_Ext");
			Assert.Contains("000_Sky.png", Directory.GetFiles(layers).Select(Path.GetFileName));
			// The base and alpha passes and the three name lists are gone once welding ends.
			Assert.Empty(Directory.GetFiles(layers, "*_base.png").Concat(Directory.GetFiles(layers, "*_alpha.png")).Concat(Directory.GetFiles(game.Folder, "*Names.txt")));
			// The captures are blank: the layer is clear but for the corners that the passes mark white.
			using (var layer = new Bitmap(Path.Combine(layers, "000_Sky.png"))) {
				Assert.Equal(new[] { Color.White.ToArgb(), 0 }, new[] { layer.GetPixel(0, 0).ToArgb(), layer.GetPixel(1, 1).ToArgb() });
			}
		}

		[Fact]
		public void ControlSlowsTimeTenfoldShiftAndTheMouseButtonSpeedItTenfold()
		{
			// Z (a cheat) takes a hint, which empties the charge; it fills in 30 s of game time. After 30 presses
			// of the key (each frame of a press scaled, its release frame not) the window closes one second later.
			Func<string, float> chargeAfter = key => ToolScenes.Play(TestScenes.Story(new GameProcess()), "key Z\n" + string.Concat(Enumerable.Repeat("key " + key + "\n", 30))).HintCharge;
			// Shift presses count ten times: (300 + 30 + 60) frames / 60 = 6.5 s of the 30 s
			// charge, about 0.217.
			Assert.Equal((30 * 10 + 30 + 60) / 60f / 30, chargeAfter("ShiftLeft"), 2);
			Assert.Equal((30 * 10 + 30 + 60) / 60f / 30, chargeAfter("Mouse0"), 2);
			// Control presses count a tenth: (3 + 30 + 60) / 60 = 1.55 s, about 0.052 of the
			// charge.
			Assert.Equal((30 * 0.1f + 30 + 60) / 60f / 30, chargeAfter("ControlLeft"), 2);
		}
	}
}
