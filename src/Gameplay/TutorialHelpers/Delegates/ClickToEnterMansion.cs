using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Only the house door can be used; done once it becomes disabled after the touch.
	/// </summary>
	public class ClickToEnterMansion : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var houseDoor = location["HouseDoorArea"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				houseDoor
			});
			dialog.Highlight(
				houseDoor
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var houseDoor = location["HouseDoorArea"];
			switch (stateIndex)
			{
				case 0:
					if (!houseDoor.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
