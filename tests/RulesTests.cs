/*
 * Calls the gameplay rule types directly, without a game process: matching scenario steps in Flow,
 * the events and order of Goals, flags one location reads from another, and the chapter and visit
 * list kept by Game.
 */
using System.Collections.Generic;
using MM6.Gameplay;
using MM6.Gameplay.GoalHelpers;
using MM6.Gameplay.ScenarioHelpers;
using MM6.Locations;
using Xunit;

namespace MM6.Tests
{
	// The game's rules that hold without a running game, called as the game calls them.
	public class RulesTests
	{
		[Fact]
		public void AMadeStepCompletesTheFirstOpenStepLikeIt()
		{
			// The test relies on Steps 4 to 6 being the three ConvertArea clicks, after
			// MailboxArea, DiaryArea, NoteArea and NoteArea2.
			var flow = new Flow();
			flow.CreateFlow();
			var convert = new StepClick("A01_Study_Ext", "ConvertArea");
			// Each call returns the earliest incomplete matching step, so two calls complete steps
			// 4 and 5 and leave step 6 open.
			flow.FindFirstUncompleteStep(convert).Complete();
			flow.FindFirstUncompleteStep(convert).Complete();
			Assert.Equal(new[] { true, true, false }, flow.Steps.GetRange(4, 3).ConvertAll(s => s.IsComplete));
			// Without an argument the search starts again at step 0, which is still open.
			Assert.Same(flow.Steps[0], flow.FindFirstUncompleteStep());
			Assert.Null(flow.FindFirstUncompleteStep(new StepClick("A01_Study_Ext", "BicycleArea")));
			// A temporary step is passed over, so the next open one, DiaryArea, is found.
			flow.Steps[0].IsTemporary = true;
			Assert.Equal("A01_Study_Ext: Click [DiaryArea]", flow.FindFirstUncompleteStep().ToString());
			// A use that names no tool is made by any tool; one that names a tool only by that tool.
			Assert.True(new StepUse("B01_Yard", "UsePegsArea", null).IsSame(new StepUse("B01_Yard", "UsePegsArea", "Peg01")));
			Assert.False(new StepUse("B01_Yard", "UsePegsArea", "Peg01").IsSame(new StepUse("B01_Yard", "UsePegsArea", "Peg02")));
		}

		[Fact]
		public void AGoalIsSetOnceAndCompletedOnlyWhileOpen()
		{
			var goals = new Goals();
			var events = new List<string>();
			goals.NewGoalSet = g => events.Add("set " + g.Goal);
			goals.GoalCompleted = g => events.Add("done " + g.Goal);
			// Completing a goal that was never set raises no event; the events list shows only the
			// later set, the duplicate Set and the second SetCompleted adding nothing, leaving two
			// goals.
			goals.SetCompleted(Goal.ReturnToMyHouse);
			goals.Set(Goal.ReturnToMyHouse);
			goals.Set(Goal.GetAccessToStudy);
			goals.Set(Goal.ReturnToMyHouse);
			// The most recently set open goal is returned; once it is done, the earlier one is.
			Assert.Equal(Goal.GetAccessToStudy, goals.GetLastIncompleteGoal().Goal);
			goals.SetCompleted(Goal.GetAccessToStudy);
			goals.SetCompleted(Goal.GetAccessToStudy);
			Assert.Equal(Goal.ReturnToMyHouse, goals.GetLastIncompleteGoal().Goal);
			Assert.Equal(new[] { "set ReturnToMyHouse", "set GetAccessToStudy", "done GetAccessToStudy" }, events);
			Assert.Equal(2, goals.Count);
		}

		[Fact]
		public void ALocationSeesAnotherLocationsFlagOnce()
		{
			var door = new A01b_StudyExt_Door_CU();
			var outside = new A01_Study_Ext();
			// The flag is reported once per reading location, and reading it does not set it on
			// the reader.
			Assert.False(outside.CheckFlagOnce(door, "DoorOpened"));
			door.SetFlag("DoorOpened");
			Assert.True(outside.CheckFlagOnce(door, "DoorOpened"));
			Assert.False(outside.CheckFlagOnce(door, "DoorOpened"));
			Assert.False(outside.IsFlagSet("DoorOpened"));
			// The bool overload reports true only the first time the given condition is true.
			Assert.False(outside.CheckFlagOnce("GotSeed", false));
			Assert.True(outside.CheckFlagOnce("GotSeed", true));
			Assert.False(outside.CheckFlagOnce("GotSeed", true));
		}

		[Fact]
		public void TheChapterIsTheLatestOfTheVisitedLocations()
		{
			var game = new Game();
			Assert.Equal(Chapter.A, game.CurrentChapter());
			game.RegisterVisit(new B01_Yard());
			game.RegisterVisit(new Combine_Lamp());
			game.RegisterVisit(new A02_Foyer());
			game.RegisterVisit(new B01_Yard());
			Assert.Equal(Chapter.B, game.CurrentChapter());
			// Visits are listed newest first without repeats: B01, Combine, A02, B01 moves B01 to
			// the front.
			Assert.Equal(new[] { "B01_Yard", "A02_Foyer", "Combine_Lamp" }, game.VisitedLocations);
		}
	}
}
