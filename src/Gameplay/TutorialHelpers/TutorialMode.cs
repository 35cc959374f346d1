namespace MM6.Gameplay.TutorialHelpers
{
	public enum TutorialMode
	{
		Off,
		FeatureOnly,
		Disabled
	}
}
