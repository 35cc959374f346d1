using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// In the window closeup only the bird seed can be taken; done once it is taken.
	/// </summary>
	public class InteractWithObjectsCU : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var birdSeed = location["BirdSeed"];
			location.AllowStonesByTutorial(new Stone[] {
				birdSeed
			});
			dialog.Highlight(
				birdSeed
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var birdSeed = (Tool)location["BirdSeed"];
			switch (stateIndex)
			{
				case 0:
					if (birdSeed.IsTaken)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
