namespace MM6.Gameplay.TutorialHelpers
{
	/// <summary>
	/// Values of Tutorial.Mode: 0 shows no tutorial, 2 only a fixed subset (1, full, has no name
	/// here). Off, set by the skip button, and Disabled, the "no tutorial" choice of the help dialog,
	/// are the same value.
	/// </summary>
	public static class TutorialMode
	{
		public const int Off = 0;
		public const int FeatureOnly = 2;
		public const int Disabled = Off;
	}
}
