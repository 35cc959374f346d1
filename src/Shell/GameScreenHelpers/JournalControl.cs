/*
 * Controls the HUD journal button. A click opens the Journal only once the journal has been taken
 * in the study location. Update plays the open or closed animation of the journal group to match
 * whether entries are waiting. Hide can jump straight to the hidden state instead of animating.
 */
using Lime;
using static MM6.Scenes.GameScreen.HUD;

namespace MM6.Shell.GameScreenHelpers
{
	public class JournalControl
	{
		MM6.Scenes.GameScreen.HUD.JournalControl scene;
		bool isJournalWaiting;
		bool isVisible = true;

		public JournalControl(MM6.Scenes.GameScreen.HUD.JournalControl scene)
		{
			this.scene = scene;
			scene.It.Updated += Update;
			this.scene._BtnJournalClosed.It.Clicked = BtnJournalClick;
			this.scene._BtnJournalOpened.It.Clicked = BtnJournalClick;
		}

		public void Hide(bool immediate = false)
		{
			if (isVisible)
			{
				isVisible = false;
				if (immediate)
				{
					scene.RunAnimationHidden();
				}
				else
				{
					scene.RunAnimationHide();
				}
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

		void Update(float delta)
		{
			// Changes happen only while the group animation is stopped, so a transition is never
			// cut short. Example: when waiting entries go from 0 to 2, Open plays once; when they
			// return to 0, Closed plays once.
			if (scene._JournalGroup.It.IsStopped)
			{
				if (isJournalWaiting && The.Game.WaitingJournalEntries.Count == 0)
				{
					isJournalWaiting = false;
					scene._JournalGroup.RunAnimationClosed();
				}
				if (!isJournalWaiting && The.Game.WaitingJournalEntries.Count > 0)
				{
					isJournalWaiting = true;
					scene._JournalGroup.RunAnimationOpen();
				}
			}
		}

		void BtnJournalClick()
		{
			// Before the journal has been taken, clicks are ignored.
			if (The.Game.Locations.A01_Study_Ext.IsJournalTaken)
			{
				new Journal();
			}
		}

		public Widget GetJournalWidget()
		{
			return scene._BtnJournalOpened.It;
		}
	}
}
