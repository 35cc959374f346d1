/*
 * Enumerates command-line option flags, from enabling cheats to skipping the splash, the tutorial
 * and the launcher.
 */
namespace MM6
{
	public enum CommandLineFlag
	{
		Cheats,
		NoSplash,
		ImmediateStart,
		NoLoadProfile,
		DebugInfo,
		NoEnterName,
		NoSecondIntro,
		NoTutorial,
		NoFullScreen,
		RavenRoomUnlocked,
		UnlimitedHint,
		NoLauncher,
		NoRedirectToSurveyLink
	}
}
