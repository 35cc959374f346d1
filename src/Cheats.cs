using System;
using System.Drawing.Imaging;
using System.IO;
using Lime;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;

namespace MM6
{
	/// <summary>
	/// Developer keys, active only when the game is started with --Cheats:
	/// F1 gives any tool, F2 picks the next start location for a new story game, F3 opens or
	/// closes the scenario editor, F4 edits the music of the current location, F5 starts or stops
	/// the scenario auto-play, F6 runs the asset checks, F7 writes the widget tree to World.xml, F8
	/// saves a screenshot (Shift+F8 exports the location as layers) and F9 turns the BBT editor
	/// mode on or off.
	/// </summary>
	public static class Cheats
	{
		static string startLocationName;

		public static bool Enabled
		{
			get { return CommandLineFlag.Cheats.IsSet(); }
		}

		/// <summary>
		/// While on, hot spots are tinted and a middle click edits their wrong-tool messages.
		/// </summary>
		public static bool IsBBTEditorModeOn { get; private set; }

		/// <summary>
		/// The location a new story game starts in, or null for the usual start.
		/// </summary>
		public static string GetStartLocationName()
		{
			return startLocationName;
		}

		/// <summary>
		/// Deletes every file the game keeps in its data folder, the profiles' AppData.dat among
		/// them.
		/// </summary>
		public static void RemoveSaveFiles()
		{
			foreach (var file in Directory.GetFiles(Application.GetDataFileFolder())) {
				File.Delete(file);
			}
		}

		public static void ProcessCheatKeys()
		{
			if (!Enabled) {
				return;
			}
			if (Input.WasKeyPressed(Key.F2)) {
				SelectNextStartLocation();
			}
			if (Input.WasKeyPressed(Key.F6)) {
				Tests.Tests.RunAll();
			}
			if (Input.WasKeyPressed(Key.F7)) {
				Utils.DumpWorld();
			}
			if (Input.WasKeyPressed(Key.F8) && !Input.IsKeyPressed(Key.ShiftLeft)) {
				SaveScreenShot();
			}
			// The rest works on the game on screen.
			if (The.GameScreen == null) {
				return;
			}
			var location = The.Game.CurrentLocation;
			if (Input.WasKeyPressed(Key.F1)) {
				new Shell.SelectAnyTool();
			}
			if (Input.WasKeyPressed(Key.F3)) {
				if (Shell.ScenarioEditor.Instance != null) {
					Shell.ScenarioEditor.Instance.Close();
				} else {
					new Shell.ScenarioEditor();
				}
			}
			if (Input.WasKeyPressed(Key.F4)) {
				var dialog = new Shell.EditMusic(location.Music);
				dialog.Accepted = music => {
					location.Music = music;
					location.WantMusic(true);
				};
			}
			if (Input.WasKeyPressed(Key.F5)) {
				if (Scenario.IsAutoPlayModeOn) {
					Scenario.IsAutoPlayModeOn = false;
				} else {
					The.Game.Scenario.StartAutoPlay();
				}
			}
			if (Input.WasKeyPressed(Key.F8) && Input.IsKeyPressed(Key.ShiftLeft)) {
				Utils.ExportSceneToLayers(Path.Combine("Layers", location.Id));
			}
			if (Input.WasKeyPressed(Key.F9)) {
				IsBBTEditorModeOn = !IsBBTEditorModeOn;
				location.GetPlugin<BBTEditorPlugin>().RefreshAllAreaIcons();
			}
		}

		/// <summary>
		/// Goes through the locations in name order, then back to the usual start.
		/// </summary>
		static void SelectNextStartLocation()
		{
			var names = Utils.GetAllLocationNames();
			var index = names.IndexOf(startLocationName) + 1;
			startLocationName = index < names.Count ? names[index] : null;
			Console.WriteLine("Start location: {0}", startLocationName ?? "(usual)");
		}

		static void SaveScreenShot()
		{
			var fileName = string.Format("Screenshot {0:yyyy-MM-dd HH-mm-ss}.png", DateTime.Now);
			using (var bitmap = Utils.MakeScreenShot()) {
				bitmap.Save(fileName, ImageFormat.Png);
			}
			Console.WriteLine("Screenshot: {0}", fileName);
		}
	}
}
