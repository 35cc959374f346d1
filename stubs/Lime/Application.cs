// Stand-in for the Lime engine (headless): the application and its run loop, the window and the display.
using System;

namespace Lime
{
	public class Application
	{
		// The fixed step of the run loop, in seconds of game time.
		public const float FrameTime = 1 / 60f;
		bool exitRequested;
		Size windowSize;
		public string Title { get; set; }
		public float FrameRate { get { return 1 / FrameTime; } }

		// The window stands at the display's top left corner; the user32 stand-in reads its size (LIME_WINDOW_SIZE).
		public Size WindowSize
		{
			get { return windowSize; }
			set
			{
				windowSize = value;
				System.Environment.SetEnvironmentVariable("LIME_WINDOW_SIZE", value.Width + "x" + value.Height);
			}
		}

		public Application(object options)
		{
			if (System.Environment.GetEnvironmentVariable("LIME_DISPLAY_SIZE") == null) {
				System.Environment.SetEnvironmentVariable("LIME_DISPLAY_SIZE", "1920x1080");
			}
		}

		public virtual void OnCreate() { }
		public virtual void OnTerminate() { }
		public virtual void OnActivate() { }
		public virtual void OnDeactivate() { }
		public virtual void OnUpdateFrame(float delta) { }
		public virtual void OnRenderFrame() { }
		public virtual DeviceOrientation GetSupportedDeviceOrientations() { return DeviceOrientation.LandscapeLeft; }
		public void Exit() { exitRequested = true; }

		// Runs as fast as it can: no sleeping, the game's clock is the fixed step. Ends when the game
		// exits or the input ends (the window is closed).
		public static void Run(Application app)
		{
			app.OnCreate();
			while (!app.exitRequested && Input.NextFrame(app)) {
				app.OnUpdateFrame(FrameTime);
				app.OnRenderFrame();
			}
			app.OnTerminate();
		}
	}

	[Flags]
	public enum DeviceOrientation { LandscapeLeft = 1, LandscapeRight = 2 }

	public class GameView
	{
		public static readonly GameView Instance = new GameView();
		// The window's GL context, made current with the window.
		GameView() { HeadlessGL.MakeCurrent(); }
		public System.Drawing.Icon Icon { get; set; }
		// No window: there is no cursor to show and nothing to swap.
		public void SetCursor(string name, IntVector2 hotSpot) { }
		public void SwapBuffers() { }
	}

	// Screen modes: 0 is the widescreen mode, 1 the 4:3 mode.
	public class ResolutionChanger
	{
		static readonly Size[] modes = { new Size(1366, 768), new Size(1024, 768) };
		readonly Application app;
		public Size Current { get; private set; }
		public ResolutionChanger(Application app, Vector2 worldSize, object options)
		{
			this.app = app;
			Current = modes[1];
		}
		public void ChangeScreenResolution(int index)
		{
			Current = modes[index];
			app.WindowSize = Current;
		}
		// No window to fill the screen with.
		public void SetFullscreen(bool fullScreen) { }
		public void Update() { }
		public void OnRenderFrame() { }
	}
}
