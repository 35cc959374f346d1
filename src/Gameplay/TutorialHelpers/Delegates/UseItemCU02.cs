using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Take the wrench in the table closeup; only the wrench is allowed and the step is done once
	/// it is taken.
	/// </summary>
	public class UseItemCU02 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var wrench = location["Wrench"];
			location.AllowStonesByTutorial(new Stone[] {
				wrench
			});
			dialog.Highlight(
				wrench
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var wrench = (Tool)location["Wrench"];
			switch (stateIndex)
			{
				case 0:
					if (wrench.IsTaken)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
