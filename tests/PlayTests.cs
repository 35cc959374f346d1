using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Kumquat;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.GoalHelpers;
using MM6.Gameplay.LocationPlugins;
using MM6.Locations;
using Xunit;

namespace MM6.Tests
{
	// Scenes for the tests, written to a game's asset bundle. Each is blank (what the game looks up in it
	// and it lacks is made as it is looked up) and holds the nodes given.
	public static class TestScenes
	{
		public static void WriteScene(string folder, string path, params Node[] nodes)
		{
			GameModel.Populate();
			var scene = new Frame("none");
			foreach (var node in nodes) {
				scene.AddNode(node);
			}
			path = Path.Combine(folder, "Data.Desktop", path);
			Directory.CreateDirectory(Path.GetDirectoryName(path));
			Serialization.WriteObjectToFile(path, scene);
		}

		// A scene whose hide animation takes a moment, so that its buttons still take a click while it hides.
		public static void WriteSlowToHide(string folder, string path)
		{
			var scene = new Frame("none");
			scene.Markers.Add(new Marker { Id = "Hide", Frame = 0 });
			scene.Markers.AddStopMarker("Hidden", 4);
			Serialization.WriteObjectToFile(Path.Combine(folder, "Data.Desktop", path), scene);
		}

		// A location's scene: the nodes given and the other stones its code names, each of the kind its
		// property names (a tool or item in the group of its id); exits not given lead to `to`.
		public static void Write(string folder, Type location, string to, params Node[] nodes)
		{
			var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
			var stones = location.GetProperties(flags | BindingFlags.DeclaredOnly).Where(p => typeof(Stone).IsAssignableFrom(p.PropertyType) && p.GetIndexParameters().Length == 0).ToDictionary(p => p.Name, p => p.PropertyType);
			foreach (var handler in location.GetMethods(flags).SelectMany(m => m.GetCustomAttributes<TouchHandler>())) {
				stones[handler.AreaName] = stones.ContainsKey(handler.AreaName) ? stones[handler.AreaName] : typeof(Area);
			}
			var all = nodes.ToList();
			foreach (var stone in stones.Where(s => !nodes.Any(n => n.Id == s.Key))) {
				var node = (Stone)Activator.CreateInstance(stone.Value);
				node.Id = stone.Key;
				if (node is ExitArea) {
					((ExitArea)node).ExitTo = to;
				}
				if (node is Item) {
					((Item)node).GroupId = stone.Key;
				}
				all.Add(node);
			}
			WriteScene(folder, (string)location.GetMethod("GetPath", flags).Invoke(Activator.CreateInstance(location), null), all.ToArray());
		}

		// A meter the game reads by its markers' order.
		static Frame Meter(string id)
		{
			var meter = new Frame { Id = id };
			meter.Markers.AddRange(new[] { new Marker { Frame = 0 }, new Marker { Frame = 10 }, new Marker { Frame = 20 } });
			return meter;
		}

		// A flight that runs from its start to its end.
		static Frame Flight(string id)
		{
			var flight = new Frame { Id = id };
			flight.Markers.AddStopMarker("End", 8);
			return flight;
		}

		// The story's start: the game screen (its lanterns' meters; the objects tab hidden, as the inventory
		// tab is the one shown), the flights of taken things, the tools, the start location and what
		// entering it and changing locations read: its close-ups, the foyer behind its door (whose exits
		// lead back out) and the museum. Its door close-up may be another, such as the plate puzzle.
		public static GameProcess Story(GameProcess game, string doorCloseUp = "A01b_StudyExt_Door_CU")
		{
			var hintControl = new Frame { Id = ">HintControl", Nodes = { Meter("@HintFillGroup"), Meter("@SolveFillGroup"), new Frame { Id = ">Lantern", Nodes = { Meter("@HintFillAni") } }, new Frame { Id = ">PuzzleLantern", Nodes = { Meter("@SolveFillAni") } } } };
			var bar = new Frame { Id = ">Bar", Nodes = { new Frame { Id = ">TabObjects", Visible = false } } };
			WriteScene(game.Folder, "Shell/GameScreen.scene", new Frame { Id = ">HUD", Nodes = { hintControl, bar } });
			WriteScene(game.Folder, "Common/FlightAnimations.scene", Flight("Tool"), Flight("Item"));
			var warehouse = new Warehouse();
			foreach (var id in new[] { "BirdSeed", "Raven", "WritersHouseKey", "SolomonsSeal" }) {
				warehouse.Tools[id] = new Tool { Id = id, GroupId = id };
			}
			Serialization.WriteObjectToFile(Path.Combine(game.Folder, "Data.Desktop", "Warehouse"), warehouse);
			Write(game.Folder, typeof(A01_Study_Ext), null,
				new ExitArea { Id = "ExitToFoyer", ExitTo = "A02_Foyer" },
				new ExitArea { Id = "ExitToDoorCU", ExitTo = doorCloseUp },
				new ExitArea { Id = "ExitToWindowCU", ExitTo = "A01a_StudyExt_Window_CU" },
				new Area { Id = "RavenOnRoofArea", RequiredToolsString = "BirdSeed" },
				new Area { Id = "StudyWindowArea", RequiredToolsString = "Raven" },
				new Frame { Id = "LocationIdentifier", Nodes = { new SimpleText { Id = "Text", Text = "%PlayerName%" } } });
			Write(game.Folder, typeof(A01a_StudyExt_Window_CU), null, new ExitArea { Id = "Exit", ExitTo = "A01_Study_Ext", IsExitBack = true });
			Write(game.Folder, typeof(A01b_StudyExt_Door_CU), null, new ExitArea { Id = "Exit", ExitTo = "A01_Study_Ext", IsExitBack = true }, new Area { Id = "KeyholeArea", RequiredToolsString = "WritersHouseKey" });
			Write(game.Folder, typeof(B05b_Backyard_Plate_CU), null, new ExitArea { Id = "Exit", ExitTo = "A01_Study_Ext", IsExitBack = true });
			Write(game.Folder, typeof(A02_Foyer), "A01_Study_Ext");
			Write(game.Folder, typeof(B17_Museum), "A01_Study_Ext");
			return game;
		}
	}

	public class PlayTests
	{
		// The clicks that open the start location's close-up at the window.
		const string ToTheWindow = "MailboxArea DiaryArea NoteArea NoteArea2 ConvertArea ConvertArea ConvertArea @BtnClose HouseDoorArea ExitToWindowCU";

		// Plays the story from the main menu, a click every few seconds, then gives the saved story.
		static Game Play(GameProcess game, string clicks, int seconds = 3, params string[] flags)
		{
			var wait = "\nwait " + seconds + "\n";
			game.Run("wait 1\nclick @BtnPlay" + wait + string.Concat(clicks.Split(' ').Select(c => "click " + c + wait)), new[] { "--NoLauncher", "--NoEnterName", "--NoSplash", "--NoTutorial" }.Concat(flags).ToArray());
			Assert.True(game.ExitCode == 0 && !game.Output.Contains("No visible widget"), game.Output);
			return TutorialTests.SavedGame(game);
		}

		[Fact]
		public void PlayOpensTheStartLocationTheMenuSavesAndPlayResumesIt()
		{
			// The mailbox opens in the first run, which enables the diary; the diary opens after Play in the second.
			var game = TestScenes.Story(new GameProcess());
			var story = Play(game, "MailboxArea @BtnMenu @BtnMainMenu");
			Assert.Equal("A01_Study_Ext", story.CurrentLocation.Id);
			Assert.True(story.CurrentLocation["DiaryArea"].Enabled);
			Assert.True(Play(game, "DiaryArea").CurrentLocation["NoteArea"].Enabled);
		}

		[Fact]
		public void PlayStartsAFinishedStoryAnew()
		{
			var game = TestScenes.Story(new GameProcess());
			Play(game, "MailboxArea");
			var data = game.ReadAppData();
			data.Profiles[0].IsStoryComplete = true;
			Serialization.WriteObjectToFile(game.AppDataPath, data);
			var story = Play(game, "DiaryArea");
			Assert.False(game.ReadAppData().Profiles[0].IsStoryComplete);
			Assert.Equal("A01_Study_Ext: Click [MailboxArea]", story.Scenario.Flow.FindFirstUncompleteStep().ToString());
			Assert.False(story.CurrentLocation["DiaryArea"].Enabled);
		}

		[Fact]
		public void TheStoryStartIsPlayedStepByStep()
		{
			// Clicks, the journal, a close-up completed by taking a tool and a coin, tools used from the
			// inventory and the raven, a second close-up.
			var game = TestScenes.Story(new GameProcess());
			var story = Play(game, ToTheWindow + " BirdSeed Raven_Coin Slot01 RavenOnRoofArea @BtnRaven StudyWindowArea ExitToDoorCU Slot02 KeyholeArea KeyArea");
			Assert.Equal("A01b_StudyExt_Door_CU: Click [OpenDoorArea]", story.Scenario.Flow.FindFirstUncompleteStep().ToString());
			Assert.Equal("A01b_StudyExt_Door_CU", story.CurrentLocation.Id);
			Assert.Equal(new[] { "@EntryA01_StrangeDelivery", "@EntryA01_CharlesWho" }, story.JournalEntries);
			Assert.Equal(Goal.ReturnToMyHouse, story.Goals.GetLastIncompleteGoal().Goal);
			Assert.Empty(story.Inventory.ToolNames);
			Assert.Equal(1, game.ReadAppData().Profiles[0].CoinsCollected);
			Assert.True(story.Locations.A01a_StudyExt_Window_CU.GetPlugin<CloseupPlugin>().IsComplete);
			Assert.False(story.Locations.A01_Study_Ext["ExitToWindowCU"].Enabled);
			Assert.True(story.Locations.A01_Study_Ext.IsFlagSet("GotSeed"));
		}

		[Fact]
		public void AHeldToolDroppedOnNothingGoesBackToTheInventoryButTheRavenDoesNot()
		{
			var story = Play(TestScenes.Story(new GameProcess()), ToTheWindow + " BirdSeed @BackButton Slot01 A01_Study_Ext @BtnRaven A01_Study_Ext");
			Assert.Equal(new[] { "BirdSeed" }, story.Inventory.ToolNames);
			Assert.Equal("A01_Study_Ext: Use [BirdSeed] on [RavenOnRoofArea]", story.Scenario.Flow.FindFirstUncompleteStep().ToString());
		}

		[Fact]
		public void TheBackButtonAndPlayFromTheMenuLeaveACloseUp()
		{
			var game = TestScenes.Story(new GameProcess());
			Assert.Equal("A01_Study_Ext", Play(game, ToTheWindow + " @BackButton").CurrentLocation.Id);
			var story = Play(game, "ExitToWindowCU @BtnMenu @BtnMainMenu @BtnPlay");
			Assert.Equal("A01_Study_Ext", story.CurrentLocation.Id);
			Assert.False(story.Locations.A01a_StudyExt_Window_CU.GetPlugin<CloseupPlugin>().IsComplete);
		}

		[Fact]
		public void AHintCostsTheChargeOnceAStepWhichThenRecharges()
		{
			// The window closes a second after the input ends: the charge is 4 seconds of 30 (casual). Once
			// recharged, a hint of the same step is free, as every hint is with --UnlimitedHint.
			var game = TestScenes.Story(new GameProcess());
			var story = Play(game, "@BtnHint");
			Assert.InRange(story.HintCharge, 3.5f / 30, 4.5f / 30);
			Assert.Equal("A01_Study_Ext: Click [MailboxArea]", story.Scenario.HighlightedStep.ToString());
			Assert.Equal(1, Play(game, "@BtnHint", 27).HintCharge);
			Assert.Equal(1, Play(TestScenes.Story(new GameProcess()), "@BtnHint", 3, "--UnlimitedHint").HintCharge);
		}

		[Fact]
		public void BothCandlesOnTheCarouselsStandOpenTheWayToItsPuzzle()
		{
			// The carousel's close-up is the start location (F2); F1 gives each candle.
			var game = ToolScenes.AllLocations(new GameProcess());
			TestScenes.Write(game.WorkingFolder, typeof(B10a_Shed_Carousel_PZ), "A01_Study_Ext", new Area { Id = "UseCandlesArea", RequiredToolsString = "BlueCandle,GreenCandle" });
			var path = Path.Combine(game.WorkingFolder, "Data.Desktop", "Warehouse");
			var warehouse = Serialization.ReadObjectFromFile<Warehouse>(path);
			foreach (var id in new[] { "BlueCandle", "GreenCandle" }) {
				warehouse.Tools[id] = new Tool { Id = id, GroupId = id };
			}
			Serialization.WriteObjectToFile(path, warehouse);
			var toTheCarousel = string.Concat(Enumerable.Repeat("key F2\n", Utils.GetAllLocationNames().IndexOf("B10a_Shed_Carousel_PZ") + 1));
			game.Run("wait 1\n" + toTheCarousel + "click @BtnPlay\nwait 3\nkey F1\nwait 1\nclick BlueCandle\nwait 1\nkey F1\nwait 1\nclick GreenCandle\nwait 1\n" +
				TutorialTests.Clicks("Slot01", "UseCandlesArea", "Slot02", "UseCandlesArea"), ToolScenes.GameFlags);
			Assert.Empty(TutorialTests.Misses(game));
			Assert.True(TutorialTests.SavedGame(game).Locations.B10a_Shed_Carousel_PZ["ExitToPuzzle"].Enabled);
		}

		[Fact]
		public void APuzzlesSolveRechargesThenSkipsThePuzzleAndCompletesItsStep()
		{
			// Solve is clicked 3 seconds after the puzzle starts, too soon; the window closes 4 seconds later.
			var story = Play(TestScenes.Story(new GameProcess(), "B05b_Backyard_Plate_CU"), ToTheWindow.Replace("ExitToWindowCU", "ExitToDoorCU InsertPlateArea @BtnSolve"));
			var puzzle = story.Locations.B05b_Backyard_Plate_CU.GetPlugin<PuzzlePlugin>();
			Assert.True(puzzle.IsActive);
			Assert.InRange(puzzle.SkipCharge, 6.5f / 30, 7.5f / 30);
			story = Play(TestScenes.Story(new GameProcess(), "B05b_Backyard_Plate_CU"), ToTheWindow.Replace("ExitToWindowCU", "ExitToDoorCU InsertPlateArea @BtnSolve SolomonsSeal"), 3, "--UnlimitedHint");
			Assert.False(story.Locations.B05b_Backyard_Plate_CU.GetPlugin<PuzzlePlugin>().IsActive);
			Assert.True(story.Locations.B05b_Backyard_Plate_CU.GetPlugin<CloseupPlugin>().IsComplete);
			Assert.True(story.Scenario.Flow.Steps.Find(s => s.ToString() == "B05b_Backyard_Plate_CU: Complete puzzle").IsComplete);
			Assert.Equal("A01_Study_Ext", story.CurrentLocation.Id);
		}
	}
}
