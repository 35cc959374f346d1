using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Go to the ladder closeup, where the item is used; only its exit is allowed and the step is
	/// done when the player takes it.
	/// </summary>
	public class UseItemCU04 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var toLadderCUExitStone = location["ExitToLadderCU"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				toLadderCUExitStone
			});
			dialog.Highlight(
				toLadderCUExitStone
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var toLadderCUExitStone = location["ExitToLadderCU"];
			switch (stateIndex)
			{
				case 0:
					if (location.CurrentExit == toLadderCUExitStone)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
