using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Send the raven from the HUD to the study window for the key; done once the window area is
	/// disabled after the raven was used on it.
	/// </summary>
	public class Raven : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var studyWindow = location["StudyWindowArea"];
			location.AllowStonesByTutorial(new Stone[] {
				studyWindow
			});
			dialog.Highlight(
				studyWindow,
				The.GameScreen.HUD.RavenRing.GetRavenWidget());
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var studyWindow = location["StudyWindowArea"];
			switch (stateIndex)
			{
				case 0:
					if (!studyWindow.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
