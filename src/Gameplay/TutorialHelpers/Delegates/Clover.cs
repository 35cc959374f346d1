/*
 * Tutorial step that permits the Clover stone and highlights it with the clovers HUD effect. It
 * completes once the clover is taken.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class Clover : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var clover = location["Clover"];
			location.AllowStonesByTutorial(new Stone[] {
				clover
			});
			dialog.Highlight(
				clover,
				The.GameScreen.HUD.CloversControl.GetFXWidget());
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			// The cast throws if the Clover stone is not an Item.
			var clover = (Item)location["Clover"];
			switch (stateIndex)
			{
				case 0:
					if (clover.IsTaken)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
