using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// Only the mailbox can be used; done once it becomes disabled after the touch.
	/// </summary>
	public class InteractWithObjects : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var mailbox = location["MailboxArea"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				mailbox
			});
			dialog.Highlight(
				mailbox
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var mailbox = location["MailboxArea"];
			switch (stateIndex)
			{
				case 0:
					if (!mailbox.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
