/*
 * Checks developer tools. The first two tests run the game over all location scenes: the scenario
 * editor, opened and closed by F3, writes the flow as Flow.Generated.cs, and the BBT editor mode,
 * on between two F9 presses, rewrites a location's source file with its areas' wrong-tool texts.
 * The last test calls CodeGenerator in this process and checks which chapter folder each generated
 * file goes to.
 */
using System;
using System.IO;
using Kumquat;
using MM6.Locations;
using Xunit;

namespace MM6.Tests
{
	public class ToolsTests
	{
		[Fact]
		public void ScenarioEditorRemovesAStepSavesTheFlowAsCodeAndClosesOnF3Again()
		{
			var game = ToolScenes.AllLocations(new GameProcess());
			// The editor writes into this folder under the game folder, so it must exist first.
			var folder = Directory.CreateDirectory(Path.Combine(game.Folder, "MM6.Game", "Gameplay", "ScenarioHelpers")).FullName;
			// F3 opens the editor, Button removes a step and BtnSave saves; after F3 again the
			// editor is closed, so the last BtnSave misses.
			game.Run("wait 1\nclick @BtnPlay\nwait 3\nkey F3\nwait 1\nclick Button\nclick BtnSave\nkey F3\nwait 1\nclick BtnSave\n", ToolScenes.GameFlags);
			Assert.Contains("No visible widget to click: BtnSave", game.Output);
			var code = File.ReadAllText(Path.Combine(folder, "Flow.Generated.cs"));
			Assert.StartsWith("using MM6.Locations;", code);
			// MailboxArea, the flow's first step, is the removed one, while DiaryArea after it
			// stays.
			Assert.DoesNotContain("MailboxArea", code);
			Assert.Contains("\n\t\t\tSteps.Add(new StepClick(A01_Study_Ext.Ids.Id, A01_Study_Ext.Ids.DiaryArea));\n", code);
			// The tool's id class is the location whose scene holds the tool.
			Assert.Contains("\t\t\tSteps.Add(new StepUse(A01_Study_Ext.Ids.Id, A01_Study_Ext.Ids.RavenOnRoofArea, A01a_StudyExt_Window_CU.Ids.BirdSeed));\n", code);
		}

		[Fact]
		public void BBTEditorModeIsOnlyOnBetweenF9AndF9AgainAndWritesTheLocationsWrongToolTexts()
		{
			var game = ToolScenes.AllLocations(new GameProcess());
			// Both areas need BirdSeed; the second text holds a quote, a backslash and a newline
			// to test escaping.
			TestScenes.Write(ToolScenes.WorkingFolder(game), typeof(A02_Foyer), "A01_Study_Ext", new Area { Id = "TestArea", RequiredToolsString = "BirdSeed", WrongToolUseBBTText = "[9]Nothing" },
				new Area { Id = "QuoteArea", RequiredToolsString = "BirdSeed", WrongToolUseBBTText = "[9]A \"quote\" \\ and\nline" });
			game.Run("wait 1\nkey F2\nkey F2\nkey F2\nkey F2\nclick @BtnPlay\nwait 3\nclick TestArea\nkey MouseMiddle\nwait 1\nclick @Edit\n" +
				"key F9\nclick TestArea\nkey MouseMiddle\nwait 1\ntype  there\nclick @BtnOk\nwait 1\nkey F9\nclick TestArea\nkey MouseMiddle\nwait 1\nclick @Edit\n", ToolScenes.GameFlags);
			// @Edit is missing before the first F9 and after the second, so the edit dialog opens
			// only between them.
			Assert.Equal(new[] { "No visible widget to click: @Edit", "No visible widget to click: @Edit" }, TutorialTests.Misses(game));
			var code = File.ReadAllText(Path.Combine(game.Folder, "MM6.Game", "Source", "BBTs", "Chapter_A", "A02_Foyer.cs"));
			Assert.Contains("\tpublic sealed partial class A02_Foyer : Location\n", code);
			// " there" typed into the dialog is appended to "[9]Nothing".
			Assert.Contains("\t\t\tTestArea.WrongToolUseBBTText = \"[9]Nothing there\";\n", code);
			// Every area's text is written again, escaped as a C# string.
			Assert.Contains("\t\t\tQuoteArea.WrongToolUseBBTText = \"[9]A \\\"quote\\\" \\\\ and\\nline\";\n", code);
		}
	}

	// The working folder is the process's own.
	[Collection("InProcess")]
	public class CodeGeneratorTests
	{
		[Fact]
		public void CodeGeneratorPutsEachLocationInItsChaptersFolder()
		{
			// A fresh temp root; the working directory is root/MM6/bin/Debug, and files land three
			// levels up in root/MM6.Game/Source.
			var root = Path.Combine(Path.GetTempPath(), "mm6-test-" + Guid.NewGuid().ToString("N"));
			var below = Path.Combine(root, "MM6", "bin", "Debug");
			Directory.CreateDirectory(below);
			// The working directory is restored in finally even if generation throws.
			var current = Environment.CurrentDirectory;
			Environment.CurrentDirectory = below;
			try {
				CodeGenerator.GenerateCodeForLocation("BBTs", "B17_Museum", "old");
				// The second call for B17_Museum overwrites the first, so only "new" is read back.
				CodeGenerator.GenerateCodeForLocation("BBTs", "B17_Museum", "new");
				CodeGenerator.GenerateCodeForLocation("BBTs", "Combine_Bottle", "combine");
				CodeGenerator.GenerateCodeForLocation("Other", "EnchantedSoldier", "monologue");
			} finally {
				Environment.CurrentDirectory = current;
			}
			var source = Path.Combine(root, "MM6.Game", "Source");
			Assert.Equal("new", File.ReadAllText(Path.Combine(source, "BBTs", "Chapter_B", "B17_Museum.cs")));
			// A Combine_ location goes to CombineTools, and the Other category's EnchantedSoldier
			// to Monologues.
			Assert.Equal("combine", File.ReadAllText(Path.Combine(source, "BBTs", "CombineTools", "Combine_Bottle.cs")));
			Assert.Equal("monologue", File.ReadAllText(Path.Combine(source, "Other", "Monologues", "EnchantedSoldier.cs")));
		}
	}
}
