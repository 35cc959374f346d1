// Stand-in for the Lime engine: application, devices, audio, serialization, renderer (headless).
namespace Lime
{
	public class Application
	{
		public Application(object options) { }
		public virtual void OnCreate() { }
		public virtual void OnTerminate() { }
		public virtual void OnActivate() { }
		public virtual void OnDeactivate() { }
		public virtual void OnUpdateFrame(float delta) { }
		public virtual void OnRenderFrame() { }
		public virtual DeviceOrientation GetSupportedDeviceOrientations() { return DeviceOrientation.LandscapeLeft; }
	}
	public enum DeviceOrientation { LandscapeLeft = 1, LandscapeRight = 2 }
	public class GameView { }
	public class RenderChain { }
	public class ResolutionChanger { }
	public static class Input { }
	public enum Key { }
	public class Sound { }
	public static class AudioSystem { }
	public enum AudioChannelGroup { Effects, Music, Voice }
	public static class Serialization { }
	public static class Localization { }
	public static class Environment { }
	public class AssetsBundle { }
	public class PackedAssetsBundle : AssetsBundle { }
	public class SerializableFont { }
}
