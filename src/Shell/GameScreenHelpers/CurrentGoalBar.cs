/*
 * Shows the HUD bar with either the latest unfinished objective or a goal that was just completed.
 * The constructor assigns the goal-completed callback, replacing any earlier one. Both show
 * methods do nothing while objectives are switched off. While the bar plays any animation other
 * than "Hide", a call starts Hide instead, so pressing again while the bar is shown dismisses it.
 */
using Lime;
using Sugar;
using MM6.Gameplay;
using MM6.Gameplay.GoalHelpers;
using MM6.Gameplay.LocationPlugins;
using static MM6.Scenes.GameScreen.HUD;

namespace MM6.Shell.GameScreenHelpers
{
	public class CurrentGoalBar
	{
		MM6.Scenes.GameScreen.HUD.CurrentGoalBar bar;

		public CurrentGoalBar(MM6.Scenes.GameScreen.HUD.CurrentGoalBar bar)
		{
			this.bar = bar;
			The.Game.Goals.GoalCompleted = OnGoalCompleted;
		}

		public void Show()
		{
			if (!The.Profile.DifficultySettings.IsObjectivesOn) return;
			// A running animation other than Hide triggers Hide. Otherwise the text is updated,
			// and Show plays only if the bar is fully stopped, so during Hide only the text
			// changes.
			if (!bar.It.IsStopped && (bar.It.CurrentAnimation != "Hide"))
			{
				bar.RunAnimationHide();
			}
			else
			{
				var goal = The.Game.Goals.GetLastIncompleteGoal();
				if (goal != null)
				{
					bar._Text.It.Text = goal.Description;
					if (bar.It.IsStopped)
					{
						bar._CompleteFX.It.Visible = false;
						bar.RunAnimationShow();
					}
				}
			}
		}

		public void ShowCompleted(string description)
		{
			if (!The.Profile.DifficultySettings.IsObjectivesOn) return;
			if (!bar.It.IsStopped && (bar.It.CurrentAnimation != "Hide"))
			{
				bar.RunAnimationHide();
			}
			else
			{
				bar._Text.It.Text = description;
				if (bar.It.IsStopped)
				{
					bar._CompleteFX.It.Visible = true;
					bar.RunAnimationShow();
				}
			}
		}

		void OnGoalCompleted(GoalData goalData)
		{
			ShowCompleted(goalData.Description);
		}

		public bool IsActive()
		{
			// The bar counts as active while any of its animations is running.
			return !bar.It.IsStopped;
		}
	}
}
