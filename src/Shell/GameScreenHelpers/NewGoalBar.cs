/*
 * Announces each new objective on the HUD and hides the bar after a delay. The constructor assigns
 * NewGoalSet, replacing any earlier callback. The timer counts only while the bar is visible and
 * its animation has stopped, so the six seconds begin after the show animation ends.
 */
using Lime;
using Sugar;
using MM6.Gameplay;
using MM6.Gameplay.GoalHelpers;
using MM6.Gameplay.LocationPlugins;
using static MM6.Scenes.GameScreen.HUD;

namespace MM6.Shell.GameScreenHelpers
{
	public class NewGoalBar
	{
		MM6.Scenes.GameScreen.HUD.NewGoalBar bar;
		bool isVisible = false;
		float timer;

		public NewGoalBar(MM6.Scenes.GameScreen.HUD.NewGoalBar bar)
		{
			this.bar = bar;
			bar.It.Updated += Update;
			The.Game.Goals.NewGoalSet = OnNewGoalSet;
		}

		public void Show(string text)
		{
			if (!The.Profile.DifficultySettings.IsObjectivesOn) return;
			// The text changes even when the bar is already visible, but the timer is not reset. A
			// second goal shortly after the first keeps the first goal's countdown.
			bar._Text.It.Text = "[24]New Objective: ".Localize() + text.Localize();
			if (!isVisible)
			{
				isVisible = true;
				timer = 0f;
				bar.RunAnimationShow();
			}
		}

		public void Hide()
		{
			if (isVisible)
			{
				isVisible = false;
				bar.RunAnimationHide();
			}
		}

		void OnNewGoalSet(GoalData goalData)
		{
			Show(goalData.Description);
		}

		void Update(float delta)
		{
			if (isVisible && bar.It.IsStopped)
			{
				timer += delta;
				if (timer > 6f)
				{
					Hide();
				}
			}
		}
	}
}
