using Lime;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	/// <summary>
	/// In the table closeup only the book can be used; done once it becomes disabled after the
	/// touch.
	/// </summary>
	public class TakeBookOnTable : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var book = location["BookArea"];
			location.AllowStonesByTutorial(new Kumquat.Stone[] {
				book
			});
			dialog.Highlight(
				book
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var book = location["BookArea"];
			switch (stateIndex)
			{
				case 0:
					if (!book.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
