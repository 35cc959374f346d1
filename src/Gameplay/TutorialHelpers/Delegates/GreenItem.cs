/*
 * Tutorial step that permits SettingCombineArea and Emerald and highlights both along with the
 * Setting item slot. Only SettingCombineArea becoming disabled completes it; using Emerald alone
 * does not.
 */
using Lime;
using Kumquat;

namespace MM6.Gameplay.TutorialHelpers.Delegates
{
	public class GreenItem : TutorialDelegate
	{
		public override void Run(Shell.TutorialScene dialog)
		{
			base.Run(dialog);
			var settingCombineArea = location["SettingCombineArea"];
			var emerald = location["Emerald"];
			location.AllowStonesByTutorial(new Stone[] {
				settingCombineArea, emerald
			});
			dialog.Highlight(
				settingCombineArea,
				emerald,
				The.GameScreen.HUD.Bar.ObjectsTab.GetItemSlot("Setting"));
		}

		public override bool CheckCompletion(Shell.TutorialScene dialog)
		{
			var settingCombineArea = location["SettingCombineArea"];

			switch (stateIndex)
			{
				case 0:
					if (!settingCombineArea.Enabled)
					{
						stateIndex = 1;
					}
					break;
			}
			return stateIndex == 1;
		}
	}
}
