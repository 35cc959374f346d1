using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// First of the messages on using an item in a closeup: explanation only, every object is
	/// blocked and a click after the dialog stops ends it.
	/// </summary>
	public class UseItemCU01 : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			location.AllowStonesByTutorial(new Stone[] {
			});
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			switch (stateIndex)
			{
				case 0:
					if (dialog.IsStopped && Input.WasMousePressed())
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
