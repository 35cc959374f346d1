/*
 * A HUD ring whose goals button asks CurrentGoalBar to show, with show and hide animations guarded
 * by isVisible. The objectives setting is read only once, here in the constructor.
 */
using Lime;

namespace MM6.Shell.GameScreenHelpers
{
	public class GoalsRing
	{
		MM6.Scenes.GameScreen.HUD.GoalsRing scene;
		bool isVisible = true;

		public GoalsRing(MM6.Scenes.GameScreen.HUD.GoalsRing scene)
		{
			this.scene = scene;
			// Plain assignment replaces any handler already on the button.
			scene._BtnGoals.It.Clicked = OnBtnGoalsClick;
			if (!The.Profile.DifficultySettings.IsObjectivesOn)
			{
				scene._BtnGoals.Visible = false;
			}
		}

		public void Show()
		{
			if (!isVisible)
			{
				isVisible = true;
				scene.RunAnimationShow();
			}
		}

		public void Hide()
		{
			if (isVisible)
			{
				isVisible = false;
				scene.RunAnimationHide();
			}
		}

		void OnBtnGoalsClick()
		{
			The.GameScreen.HUD.CurrentGoalBar.Show();
		}

		public Widget GetGoalsButtonWidget()
		{
			return scene._BtnGoals.It;
		}
	}
}
