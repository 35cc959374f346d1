namespace MM6.Gameplay.TutorialHelpers
{
	// The values are the codes Tutorial.Mode holds: 0 shows no tutorial, 1 all, 2 only features.
	public enum TutorialMode
	{
		Off = 0,
		FeatureOnly = 2,
		Disabled = 0
	}
}
