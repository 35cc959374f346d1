namespace MM6.Gameplay.TutorialHelpers
{
	/// <summary>
	/// Values of Tutorial.Mode: 0 shows no tutorial, 2 only a fixed subset (1, full, has no name
	/// here). Off, set by the skip button, and Disabled, the "no tutorial" choice of the help dialog,
	/// are the same value.
	/// </summary>
	public enum TutorialMode
	{
		Off = 0,
		FeatureOnly = 2,
		Disabled = Off
	}
}
