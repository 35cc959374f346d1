using System;
using System.Diagnostics;
using System.IO;

namespace MM6.Tests
{
	// Runs the built game the README's way: MM6.exe under mono, its input on standard input, in a
	// fresh folder of its own that holds its data folder (HOME) and, when a test gives one, its asset bundle
	// (in the working folder, the same folder unless a test moves it).
	public class GameProcess
	{
		public readonly string Folder = Path.Combine(Path.GetTempPath(), "mm6-test-" + Guid.NewGuid().ToString("N"));
		public string WorkingFolder;
		// Runs the game on an X display of the stand-in display's size (xvfb-run), for what reads the screen.
		public bool OnXDisplay;
		public string Output = "";
		public int ExitCode;

		public GameProcess()
		{
			Directory.CreateDirectory(Folder);
			WorkingFolder = Folder;
		}

		public string DataFolder
		{
			get { return Path.Combine(Folder, ".config", "Example Studio", "Midnight Mysteries – Ghostwriting Survey", "1.0"); }
		}

		public string AppDataPath { get { return Path.Combine(DataFolder, "AppData.dat"); } }

		// Starts the game; its input is for the caller to write.
		public Process Start(params string[] args)
		{
			var exe = Path.Combine(Path.GetDirectoryName(new Uri(typeof(GameProcess).Assembly.CodeBase).LocalPath), "MM6.exe");
			var xvfb = OnXDisplay ? "-a -s \"-screen 0 1920x1080x24\" mono " : "";
			var info = new ProcessStartInfo(OnXDisplay ? "xvfb-run" : "mono", xvfb + "\"" + exe + "\" " + string.Join(" ", args)) {
				UseShellExecute = false,
				RedirectStandardInput = true,
				RedirectStandardOutput = true,
				RedirectStandardError = true,
				WorkingDirectory = WorkingFolder,
			};
			info.EnvironmentVariables["HOME"] = Folder;
			info.EnvironmentVariables["XDG_CONFIG_HOME"] = Path.Combine(Folder, ".config");
			info.EnvironmentVariables["MONO_IOMAP"] = "all";
			return Process.Start(info);
		}

		public GameProcess Run(string input, params string[] args)
		{
			using (var process = Start(args)) {
				var error = process.StandardError.ReadToEndAsync();
				var output = process.StandardOutput.ReadToEndAsync();
				try {
					process.StandardInput.Write(input);
					process.StandardInput.Close();
				} catch (IOException) {
					// The game ended before it read all its input.
				}
				if (!process.WaitForExit(120000)) {
					process.Kill();
					throw new TimeoutException("The game did not end: " + output.Result + error.Result);
				}
				Output = output.Result + error.Result;
				ExitCode = process.ExitCode;
			}
			return this;
		}

		public AppData ReadAppData()
		{
			GameModel.Populate();
			return Lime.Serialization.ReadObjectFromFile<AppData>(AppDataPath);
		}
	}

	// The game's protobuf model, populated once as the program populates it (in Application's constructor).
	public static class GameModel
	{
		static Application application;

		public static void Populate()
		{
			lock (typeof(GameModel)) {
				if (application == null) {
					application = new Application(new[] { "--NoLauncher" });
				}
			}
		}
	}
}
