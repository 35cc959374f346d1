/*
 * Static shortcuts to the app's shared objects, with two settable fields and properties that
 * forward to singletons; Game is read through the current profile, so it follows profile changes.
 */
using Lime;
using Kumquat;
using MM6.Gameplay;
using MM6.Shell.Core;
using MM6.Shell;

namespace MM6
{
	public class The
	{
		public static Warehouse Warehouse;
		public static Router Router;
		public static Application Application { get { return Application.Instance; } }
		public static Profile Profile { get { return Profile.Current; } }
		public static Game Game { get { return Profile.Game; } }
		public static GameScreen GameScreen { get { return GameScreen.Instance; } }
		public static World World { get { return World.Instance; } }
		public static SoundManager SoundManager { get { return SoundManager.Instance; } }
	}
}
