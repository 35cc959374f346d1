/*
 * Hosts the game's desktop lifecycle on top of Lime. The constructor reads an optional parent
 * launcher process ID, registers protobuf types and creates the ResolutionChanger. OnCreate then
 * loads localization, the Router and the Warehouse, restores the persisted AppData settings and
 * starts the splash, intro and main-menu chain. Each frame, OnUpdateFrame watches the launcher,
 * handles debug keys and advances The.World, while OnRenderFrame draws the world through one
 * reused RenderChain. The fullscreen and widescreen setters push the change to the
 * ResolutionChanger, run a zero-length world update and raise ResolutionChanged.
 */
using System;
using System.Linq;
using Lime;
using MM6.Shell;
using MM6.Gameplay;
using Kumquat;
using System.IO;
using Sugar;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;
using ProtoBuf.Meta;
using System.Reflection;
using System.Collections.Generic;
using System.Xml;
using System.Diagnostics;
using MM6;
using MM6.RavenRelated;
using Exception = System.Exception;

namespace MM6
{
	/// <summary>
	/// Settings and profiles persisted together as one protobuf record; the ProtoMember numbers are
	/// the wire identifiers, so renumbering or reusing one breaks reading existing AppData.dat
	/// files.
	/// </summary>
	[ProtoContract]
	public class AppData
	{
		public const int MaxProfiles = 5;
		[ProtoMember(1)]
		public int CurrentProfile;
		[ProtoMember(2)]
		public List<Profile> Profiles = new List<Profile>();
		/// <summary>
		/// Both volumes are applied to the audio system's Music and Effects groups in LoadAppData
		/// and read back from them in SaveAppData.
		/// </summary>
		[ProtoMember(3)]
		public float MusicVolume = 1.0f;
		[ProtoMember(4)]
		public float EffectsVolume = 1.0f;
		[ProtoMember(5)]
		public bool IsCursorAnimated = true;
		[ProtoMember(6)]
		public bool IsFullScreen = true;
		[ProtoMember(7)]
		public bool IsWideScreen;
		[ProtoMember(8)]
		public bool IsVoiceOversEnabled = true;
	}

	public class Application : global::Lime.Application
	{
		/// <summary>
		/// Assigned in the constructor, so it refers to the most recently constructed Application.
		/// </summary>
		public static Application Instance;
		public static string Name { get { return Assembly.GetEntryAssembly().GetName().Name; } }
		public CommandLineFlags CommandLineFlags;
		public MM6.Shell.MainMenu MainMenu;
		public AppData AppData;

		public event System.Action ResolutionChanged;
		public bool IsDebugInfoVisible { get; set; }

		private float checkLauncherRunningTimer;
		/// <summary>
		/// -1 means no first argument was given or it was not an integer; unless NoLauncher is set,
		/// OnUpdateFrame exits on this value.
		/// </summary>
		private int parentProcessID = -1;

		/// <summary>
		/// Logical world size, used both for The.World and as the reference size for the
		/// ResolutionChanger.
		/// </summary>
		private readonly Vector2 worldSize = new Vector2(1024, 768);
		/// <summary>
		/// Created at the end of OnCreate; the world adds itself to it each frame and it is cleared
		/// after rendering.
		/// </summary>
		RenderChain chain;

		public bool IsActive = true;
		ResolutionChanger resolutionChanger;

		/// <summary>
		/// PopulateSerializer must run here, before OnCreate makes the first Lime.Serialization
		/// read.
		/// </summary>
		public Application(string[] commandLineArgs) : base(null)
		{
			Title = "Midnight Mysteries - Ghostwriting";
			if (commandLineArgs.Length > 0) {
				try {
					parentProcessID = Convert.ToInt32(commandLineArgs[0]);
				} catch {
					parentProcessID = -1;
				}
			}
			Instance = this;
			CommandLineFlags = new CommandLineFlags(commandLineArgs);
			resolutionChanger = new ResolutionChanger(this, worldSize, null);
			PopulateSerializer();
			Lime.Localization.UseNumericKeys = true;
		}

		/// <summary>
		/// Order matters: the resolution is chosen before WindowSize is read, the assets bundle
		/// exists before the dictionary fallback and the Router and Warehouse reads, and the
		/// command-line flags are merged before AppData is loaded, so the NoLoadProfile handling
		/// runs first.
		/// </summary>
		public override void OnCreate()
		{
			// Any failure to load the icon is ignored and the window keeps its default icon.
			try {
				var ico = System.Drawing.Icon.ExtractAssociatedIcon("ico.ico");
				if (ico != null) {
					GameView.Instance.Icon = ico;
				}
			} catch {
			}
			Size desktopResolution = GetDesktopResolution();
			resolutionChanger.ChangeScreenResolution(1);
			this.WindowSize = resolutionChanger.Current;
			IsWindowModeAllowed = true;
			// Window mode is disallowed when the window is larger than the desktop in either
			// dimension, for example 1280 wide on a 1024-wide desktop; fullscreen is then forced
			// below.
			if (this.WindowSize.Width > desktopResolution.Width || this.WindowSize.Height > desktopResolution.Height) {
				IsWindowModeAllowed = false;
			}
			AssetsBundle.Instance = new PackedAssetsBundle("Data.Desktop");
			ProcessCommandLineArgs();
			// A Dictionary.txt next to the executable takes precedence over the one in the packed
			// bundle; if neither exists, no dictionary is loaded.
			var exeDir = new FileInfo(Assembly.GetEntryAssembly().Location).Directory.FullName;
			var localizationDictionaryFile = "Dictionary.txt";
			var localizationDictionaryPath = exeDir + '\\' + localizationDictionaryFile;
			if (File.Exists(localizationDictionaryPath)) {
				using (var stream = new FileStream(localizationDictionaryPath, FileMode.Open, FileAccess.Read)) {
					Lime.Localization.Dictionary.ReadFromStream(stream);
				}
			} else if (AssetsBundle.Instance.FileExists(localizationDictionaryFile)) {
				using (var stream = AssetsBundle.Instance.OpenFileLocalized(localizationDictionaryFile)) {
					Lime.Localization.Dictionary.ReadFromStream(stream);
				}
			}
			The.Router = Lime.Serialization.ReadObject<Router>("Router");
			The.Warehouse = Lime.Serialization.ReadObject<Warehouse>("Warehouse");
			GetDataFilePath();
			LoadAppData();
			Cursor.IsAnimated = AppData.IsCursorAnimated;
			// This override is not saved on its own; it reaches the file only through a later
			// save.
			if (CommandLineFlagExtensions.IsSet(CommandLineFlag.NoFullScreen)) {
				AppData.IsFullScreen = false;
			}
			// A forced switch to fullscreen is saved at once, so the stored setting matches what
			// the window can actually do.
			if (!IsWindowModeAllowed && !AppData.IsFullScreen) {
				AppData.IsFullScreen = true;
				SaveAppData();
			}
			IsFullScreen = AppData.IsFullScreen;
			IsWideScreen = AppData.IsWideScreen;
			// The wanted cursor is applied after every world update.
			The.World.Updated += delta => Cursor.ApplyWantedCursor();
			The.World.Size = worldSize;
			The.World.Layer = 90;
			// With NoSplash the main menu appears at once; otherwise each screen's BeforeHide
			// creates the next one: Splash, then Intro, then MainMenu.
			if (CommandLineFlagExtensions.IsSet(CommandLineFlag.NoSplash)) {
				The.Application.MainMenu = new MainMenu();
			} else {
				Cursor.Want(CursorType.Arrow);
				new Splash {
					BeforeHide = () => {
						new Intro {
							BeforeHide = () => {
								The.Application.MainMenu = new MainMenu();
							}
						};
					}
				};
			}
			resolutionChanger.Update();
			chain = new RenderChain();
		}

		/// <summary>
		/// Reads the desktop size through GetSystemMetrics, so this check depends on the Windows
		/// API.
		/// </summary>
		Size GetDesktopResolution()
		{
			var screenSize = new Size();
			screenSize.Width = WinApi.GetSystemMetrics(0);
			screenSize.Height = WinApi.GetSystemMetrics(1);
			return screenSize;
		}

		public override void OnTerminate()
		{
			base.OnTerminate();
			TryToSaveAppData();
		}

		/// <summary>
		/// Skips saving while the current location's workflow still has pending tasks, which leaves
		/// the file as last saved; with no game or no location it always saves.
		/// </summary>
		void TryToSaveAppData()
		{
			bool allowSave = true;
			if (The.Game != null && The.Game.CurrentLocation != null) {
				if (The.Game.CurrentLocation.Workflow.TaskCount > 0) {
					allowSave = false;
				}
			}
			if (allowSave) {
				SaveAppData();
			}
		}

		public override void OnActivate()
		{
			base.OnActivate();
		}

		/// <summary>
		/// Losing focus opens a pause screen unless one already exists, so repeated deactivation
		/// does not stack pause screens.
		/// </summary>
		public override void OnDeactivate()
		{
			base.OnDeactivate();
			if (GamePaused.Instance == null) {
				new GamePaused();
			}
		}

		/// <summary>
		/// Set-only: the stored state lives in AppData.IsFullScreen, so callers flip that field and
		/// then assign it here, as ProcessCheatKeys does.
		/// </summary>
		public bool IsFullScreen
		{
			set
			{
				this.resolutionChanger.SetFullscreen(value);
				The.World.Update(0);
				Sugar.Extensions.SafeInvoke(ResolutionChanged);
			}
		}

		/// <summary>
		/// Widescreen selects resolution index 0 and normal selects 1, the same index OnCreate
		/// starts with.
		/// </summary>
		public bool IsWideScreen
		{
			set
			{
				if (value) {
					this.resolutionChanger.ChangeScreenResolution(0);
				} else {
					this.resolutionChanger.ChangeScreenResolution(1);
				}
				The.World.Update(0);
				Sugar.Extensions.SafeInvoke(ResolutionChanged);
			}
		}

		/// <summary>
		/// Hands the first line of SurveyLink.txt in the working directory to Process.Start; does
		/// nothing when the file is absent.
		/// </summary>
		public void GoToSurveyLink()
		{
			var surveyLink = "SurveyLink.txt";
			if (File.Exists(surveyLink)) {
				using (var fs = new FileStream(surveyLink, FileMode.Open)) {
					using (var sr = new StreamReader(fs)) {
						var webLink = sr.ReadLine();
						new System.Diagnostics.Process {
							StartInfo = new ProcessStartInfo(webLink),
						}.Start();
					}
				}
			}
		}

		/// <summary>
		/// Registers the serialized game types with the shared RuntimeTypeModel, then Kumquat's
		/// types, then every subclass of Location, Plugin and Step, so that derived instances
		/// round-trip as their own types.
		/// </summary>
		static void PopulateSerializer()
		{
			var serializer = (RuntimeTypeModel)Lime.Serialization.Serializer;
			serializer.Add(typeof(Cursor), true);
			serializer.Add(typeof(Location), true);
			serializer.Add(typeof(Game), true);
			serializer.Add(typeof(Inventory), true);
			serializer.Add(typeof(Plugin), true);
			serializer.Add(typeof(RavenAccessories), true);
			serializer.Add(typeof(Scenario), true);
			serializer.Add(typeof(MM6.Gameplay.ScenarioHelpers.Step), true);
			serializer.Add(typeof(MM6.Gameplay.ScenarioHelpers.Flow), true);
			serializer.Add(typeof(MM6.Gameplay.Goals), true);
			serializer.Add(typeof(MM6.Gameplay.GoalHelpers.Goal), true);
			serializer.Add(typeof(TutorialDialog), true);
			serializer.Add(typeof(MM6.Gameplay.TutorialHelpers.TutorialData), true);
			serializer.Add(typeof(DifficultySettings), true);
			Kumquat.Utils.PopulateSerializerByKumquatTypes();
			PopulateSerializerBySubclasses<Location>();
			PopulateSerializerBySubclasses<Plugin>();
			PopulateSerializerBySubclasses<MM6.Gameplay.ScenarioHelpers.Step>();
		}

		/// <summary>
		/// Subtype numbers start at 100 for each base type and follow the order GetTypes returns;
		/// for example, the third matching subclass gets 102. Adding or removing a subclass can
		/// shift the numbers after it, which changes how existing saved data maps to types.
		/// Indirect subclasses are also registered directly on T.
		/// </summary>
		static void PopulateSerializerBySubclasses<T>()
		{
			var serializer = (RuntimeTypeModel)Lime.Serialization.Serializer;
			var locationTypes = Assembly.GetExecutingAssembly().GetTypes();
			var matchedLocations = from t in locationTypes where t.IsSubclassOf(typeof(T)) select t;
			var subtypeId = 100;
			foreach (var subtype in matchedLocations) {
				serializer[typeof(T)].AddSubType(subtypeId++, subtype);
			}
		}

		public override DeviceOrientation GetSupportedDeviceOrientations()
		{
			return DeviceOrientation.LandscapeLeft | DeviceOrientation.LandscapeRight;
		}

		/// <summary>
		/// The per-user data folder resolved by Lime.Environment; AppData.dat is stored here.
		/// </summary>
		public static string GetDataFileFolder()
		{
			var applicationName = "Midnight Mysteries – Ghostwriting Survey";
			return Lime.Environment.GetDataDirectory("Example Studio", applicationName, "1.0");
		}

		public static string GetDataFilePath()
		{
			return Path.Combine(GetDataFileFolder(), "AppData.dat");
		}

		/// <summary>
		/// If the file is missing, unreadable or has no profiles, any AppData already in memory is
		/// kept; only when none exists is a fresh one created, with a single default profile. In
		/// every case the stored volumes are then applied.
		/// </summary>
		public void LoadAppData()
		{
			var profile = TryLoadSaveFile(GetDataFilePath());
			if (profile == null) {
				if (AppData == null) {
					AppData = new AppData();
					AppData.Profiles.Add(new Profile(null));
				}
			} else {
				AppData = profile;
			}
			AudioSystem.SetGroupVolume(AudioChannelGroup.Music, AppData.MusicVolume);
			AudioSystem.SetGroupVolume(AudioChannelGroup.Effects, AppData.EffectsVolume);
		}

		/// <summary>
		/// Returns null for a missing file, for a record with an empty Profiles list, or when
		/// deserialization throws; the exception is only logged.
		/// </summary>
		private AppData TryLoadSaveFile(string path)
		{
			AppData data = null;
			if (File.Exists(path)) {
				try {
					data = Lime.Serialization.ReadObjectFromFile<AppData>(path);
					if (data.Profiles.Count == 0) {
						data = null;
					}
				} catch (Exception exc) {
					Console.WriteLine("WARNING! Profile is corrupted. Ignored. ({0})", exc.Message);
					data = null;
				}
			}
			return data;
		}

		/// <summary>
		/// Copies the current group volumes into AppData first, so volume changes made elsewhere
		/// are persisted; a write failure is only logged.
		/// </summary>
		public void SaveAppData()
		{
			AppData.EffectsVolume = AudioSystem.GetGroupVolume(AudioChannelGroup.Effects);
			AppData.MusicVolume = AudioSystem.GetGroupVolume(AudioChannelGroup.Music);
			try {
				Lime.Serialization.WriteObjectToFile(GetDataFilePath(), AppData);
			} catch (Exception exc) {
				Console.WriteLine("Save failed: " + exc.Message);
			}
		}

		private static string GetOrangeCommandLineArgumentsFilePath()
		{
			return Path.Combine(Lime.Environment.GetDataDirectory("Example Studio", "MM6 Orange Plugin", "0.1"), "config.xml");
		}

		/// <summary>
		/// Each /Config/Option whose IsSet attribute parses as true adds its Arg flag. Flags are
		/// only ever added, never cleared, and Boolean.Parse accepts only "true" or "false",
		/// ignoring case.
		/// </summary>
		private void ProcessCommandLineArgs()
		{
			string orangeArgsFile = GetOrangeCommandLineArgumentsFilePath();
			if (File.Exists(orangeArgsFile)) {
				XmlDocument doc = new XmlDocument();
				// With no resolver, external DTDs and entities in the config file are not fetched.
				doc.XmlResolver = null;
				doc.Load(orangeArgsFile);
				var flags = doc.DocumentElement.SelectNodes("/Config/Option");
				foreach (XmlNode flag in flags) {
					var arg = flag.Attributes["Arg"].Value;
					bool isSet = Boolean.Parse(flag.Attributes["IsSet"].Value);
					if (isSet) {
						CommandLineFlags.Set(arg);
					}
				}
			}
			if (CommandLineFlags[CommandLineFlag.NoLoadProfile]) {
				Cheats.RemoveSaveFiles();
			}
			IsDebugInfoVisible = CommandLineFlags[CommandLineFlag.DebugInfo];
		}

		/// <summary>
		/// Unless NoLauncher is set, a missing parent ID exits at once, and the launcher is checked
		/// each time at least one second of delta has accumulated. With cheats on, left Control
		/// slows the world tenfold (0.016 becomes 0.0016) and left Shift or Mouse0 speeds it
		/// tenfold; Control wins when both are held.
		/// </summary>
		public override void OnUpdateFrame(float delta)
		{
			if (!CommandLineFlags[CommandLineFlag.NoLauncher]) {
				if (parentProcessID == -1) {
					Exit();
				}
				checkLauncherRunningTimer += delta;
				if (checkLauncherRunningTimer >= 1.0f) {
					CheckForLauncherProcessExisting();
					checkLauncherRunningTimer = 0.0f;
				}
			}
			if (IsActive) {
				ProcessCheatKeys();
				if (Cheats.Enabled) {
					if (Input.IsKeyPressed(Key.ControlLeft)) {
						delta /= 10;
					} else if (Input.IsKeyPressed(Key.ShiftLeft) || Input.IsKeyPressed(Key.Mouse0)) {
						delta *= 10;
					}
				}
				The.World.Update(delta);
			} else {
				// While inactive, only the pause screen advances and the world is frozen.
				GamePaused.Instance.ForceUpdate(delta);
			}
		}

		/// <summary>
		/// Exits when no running process has the parent ID, or when no ID was given.
		/// </summary>
		private void CheckForLauncherProcessExisting()
		{
			if (parentProcessID != -1) {
				var procs = Process.GetProcesses();
				if (!procs.Any(x => x.Id == parentProcessID)) {
					Exit();
				}
			} else {
				Exit();
			}
		}

		private void ProcessCheatKeys()
		{
			Cheats.ProcessCheatKeys();
			if (Input.WasKeyPressed(Key.F10)) {
				TexturePool.Instance.DiscardUnusedTextures(2);
			}
			if (Input.WasKeyPressed(Key.F11)) {
				AppData.IsWideScreen = !AppData.IsWideScreen;
				IsWideScreen = AppData.IsWideScreen;
			}
			if (Input.WasKeyPressed(Key.F12)) {
				AppData.IsFullScreen = !AppData.IsFullScreen;
				IsFullScreen = AppData.IsFullScreen;
			}
			// Alt+Enter toggles the same setting as F12, so pressing both in one frame toggles it
			// twice and leaves it unchanged.
			if (Input.IsKeyPressed(Key.AltLeft) || Input.IsKeyPressed(Key.AltRight)) {
				if (Input.WasKeyPressed(Key.Enter)) {
					AppData.IsFullScreen = !AppData.IsFullScreen;
					IsFullScreen = AppData.IsFullScreen;
				}
			}
		}

		/// <summary>
		/// The chain is filled from the world, rendered and cleared each frame; the debug overlay
		/// is drawn last so it sits on top.
		/// </summary>
		public override void OnRenderFrame()
		{
			resolutionChanger.OnRenderFrame();
			Renderer.BeginFrame();
			The.World.AddToRenderChain(chain);
			chain.RenderAndClear();
			if (IsDebugInfoVisible) {
				RenderInfo();
			}
			Renderer.EndFrame();
		}

		/// <summary>
		/// Produces lines like "FPS 60", "Mem 45Mb" (47,185,920 bytes / 1024 / 1024 = 45 by integer
		/// division), the location Id, then "Music: -" when the location has no music; with no game
		/// both last values are empty.
		/// </summary>
		void RenderInfo()
		{
			var totalMem = GC.GetTotalMemory(false);
			var gen1Count = GC.CollectionCount(1);
			string locatonId = null;
			string musicName = null;
			if (The.Game != null && The.Game.CurrentLocation != null) {
				locatonId = The.Game.CurrentLocation.Id;
				if (The.Game.CurrentLocation.Music == null) {
					musicName = "-";
				} else {
					var m = The.Game.CurrentLocation.Music;
					musicName = string.Format("{0} {1}{2}", m.TrackName, m.IsLooped ? "(Loop)" : "", m.IsExclusive ? "(SoE)" : "");
				}
			}
			var text = string.Format("FPS {0}\nMem {1}Mb\n{2}\nMusic: {3}", (int)FrameRate, totalMem / 1024 / 1024, locatonId, musicName);
			var font = FontPool.Instance["Default"];
			// Resets the transform and blending so the text is drawn unscaled at the origin,
			// whatever state the world rendering left behind.
			Renderer.Transform1 = Matrix32.Identity;
			Renderer.Blending = Blending.Alpha;
			Renderer.DrawTextLine(font, Vector2.Zero, text, 20, Color4.White);
		}

		/// <summary>
		/// Recomputed in OnCreate from the window and desktop sizes.
		/// </summary>
		public static bool IsWindowModeAllowed = true;
	}
}
