/*
 * Tutorial step that permits and highlights only MaryArea and completes when that stone becomes
 * disabled. It uses the shared 0-to-1 step pattern.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class CharTalk : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var character = location["MaryArea"];
			location.AllowStonesByTutorial(new Stone[] {
				character
			});
			dialog.Highlight(
				character
			);
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var character = location["MaryArea"];

			switch (stateIndex)
			{
				case 0:
					if (!character.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
