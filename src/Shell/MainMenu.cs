/*
 * Runs the title menu window: the constructor wires typewriter name-entry events to button
 * enabling and queues ShowTask, which applies first-run command-line flags, asks for a name or
 * shows the stored one, plays the show animation and unlocks buttons once the typewriter is idle.
 * Play resets a completed story, selects the Story game, starts it now or after the second intro,
 * then backs out of closeup locations. StartGame's GameScreen callbacks hide this menu and create
 * a fresh one before the game screen hides.
 */
using Lime;
using MM6.Gameplay;
using System.Collections.Generic;
using MM6.Shell.Core;
using MM6.Shell.MainMenuHelpers;

namespace MM6.Shell
{
	public class MainMenu : Window
	{
		protected new MM6.Scenes.MainMenu scene { get { return (MM6.Scenes.MainMenu)base.scene; } }
		private Typewriter typewriter;

		public MainMenu() : base(new MM6.Scenes.MainMenu(), The.World, layer: Core.Layers.Interface)
		{
			typewriter = new Typewriter(scene._TypeWriter_Ani);
			// While the typewriter takes a name all buttons stay disabled; a confirmed name leads
			// to the difficulty dialog, and a cancel re-enables them.
			typewriter.Activated += DisableAllButtons;
			typewriter.Entered += NewNameEntered;
			typewriter.EnterCancelled += EnableAllButtons;
			typewriter.ProfileChanged += ProfileChanged;
			Cursor.Want(CursorType.Arrow);
			scene._BtnSkip.Visible = false;
			scene.RunAnimationHidden();
			scene.It.Update(0);
			scene.It.Tasks.Add(ShowTask());
			ProfileChanged();
			ShowFrame();
		}

		/// <summary>
		/// Static, so shared by every MainMenu; since the game screen creates a new menu before
		/// hiding, the command-line flags act only on the first menu of the process.
		/// </summary>
		static bool isFirstRun = true;
		IEnumerator<object> ShowTask()
		{
			yield return 0;
			bool isFirstTimeShow = isFirstRun;
			isFirstRun = false;
			if (isFirstTimeShow && CommandLineFlag.NoEnterName.IsSet())
			{
				The.Profile.Name = "Player";
			}
			if (isFirstTimeShow && CommandLineFlag.ImmediateStart.IsSet())
			{
				BtnPlayClick();
			}
			else
			{
				// Only null asks for a name; an empty string counts as entered.
				bool isEnterNameRequired = The.Profile.Name == null;
				if (isEnterNameRequired)
				{
					typewriter.Invite();
				}
				else
				{
					scene._TypeWriter_Ani._CarriageMoveMe_Ani.RunAnimationPaperRolled();
					scene._TypeWriter_Ani._PlayerName.It.Text = The.Profile.Name;
				}
				The.SoundManager.PlayMusic("Title_MM6_master", true);
				yield return scene.RunAnimationShow();
				// Buttons stay off while the typewriter is busy; its Entered or EnterCancelled
				// path re-enables them instead.
				DisableAllButtons();
				if (!typewriter.IsActive && !typewriter.IsInviting)
				{
					EnableAllButtons();
				}
				while (typewriter.IsActive || typewriter.IsInviting)
					yield return 0;
			}
		}

		private void ProfileChanged()
		{
			// && binds before ||, so the command-line flag alone shows the button even with no
			// game.
			scene._BtnRavenRoom.Visible = The.Game != null && The.Profile.IsRavenRoomUnlocked || CommandLineFlag.RavenRoomUnlocked.IsSet();
		}

		public void ShowFrame()
		{
			scene.It.Visible = true;
		}

		public void HideFrame()
		{
			scene.It.Visible = false;
		}

		void NewNameEntered()
		{
			scene.It.Visible = false;
			bool isNewName = true;
			var dialog = new DifficultyDialog(isNewName);
			// After the difficulty dialog closes, its choice is stored and saved, the buttons are
			// re-enabled and the Raven Room button is refreshed.
			dialog.Closed += () =>
			{
				The.Profile.DifficultySettings = dialog.Difficulty;
				The.Application.SaveAppData();
				EnableAllButtons();
				ProfileChanged();
			};
		}

		void EnableAllButtons()
		{
			scene._BtnExit.It.Enabled = true;
			scene._BtnAchievements.It.Enabled = true;
			scene._BtnOptions.It.Enabled = true;
			scene._BtnRavenRoom.It.Enabled = true;
			scene._BtnBonus.It.Enabled = true;
			scene._BtnPlay.It.Enabled = true;
		}

		void DisableAllButtons()
		{
			scene._BtnExit.It.Enabled = false;
			scene._BtnAchievements.It.Enabled = false;
			scene._BtnOptions.It.Enabled = false;
			scene._BtnRavenRoom.It.Enabled = false;
			scene._BtnBonus.It.Enabled = false;
			scene._BtnPlay.It.Enabled = false;
		}

		void Hide()
		{
			scene.RunAnimationHide();
			scene.It.AnimationStopped += () => Close();
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			typewriter.Update(delta);
		}

		void StartGame()
		{
			ApplyDifficulty();
			The.SoundManager.PlayMusic(null, true);
			var gameScreen = new GameScreen();
			// AfterShow removes this menu; BeforeHide puts a new one in place so that a menu
			// exists when the game screen goes away.
			gameScreen.AfterShow = () => Hide();
			gameScreen.BeforeHide = () => The.Application.MainMenu = new MainMenu();
			gameScreen.AfterHide = () =>
			{
				The.Application.SaveAppData();
				Cursor.Want(CursorType.Arrow);
			};
			if (The.GameScreen != null)
			{
				if (The.GameScreen.HUD.LockRing.IsLocked != The.Profile.IsHUDLocked)
				{
					The.GameScreen.HUD.LockRing.IsLocked = The.Profile.IsHUDLocked;
				}
			}
		}

		private void ApplyDifficulty()
		{
			var difficulty = The.Profile.DifficultySettings;
			The.Game.HintRechargeTime = difficulty.HintRechangeTime;
			The.Game.SolveRechargeTime = difficulty.SolveRechargeTime;
			if (!The.Profile.DifficultySettings.IsHintOn)
			{
				// With hints off, the current charge is emptied as well as the recharge time being
				// set.
				The.Game.HintCharge = 0;
			}
		}

		private IEnumerator<object> Intro2Task()
		{
			var cursorOffTimer = 0f;
			var lastMousePosition = Input.MousePosition;
			// Hides the cursor after 3 s without mouse movement; at 60 fps that is about 180
			// unchanged frames, and any move resets the timer to 0 and shows the arrow.
			UpdateHandler cursorChecker = delta =>
			{
				if (lastMousePosition == Input.MousePosition)
				{
					cursorOffTimer += delta;
				}
				else
				{
					cursorOffTimer = 0f;
					lastMousePosition = Input.MousePosition;
					Cursor.Want(CursorType.Arrow);
				}
				if (cursorOffTimer >= 3f)
				{
					Cursor.Want(CursorType.Invisible);
				}
			};
			The.SoundManager.PlayMusic(null, true);
			scene._BtnSkip.Visible = true;
			scene.It.Updated += cursorChecker;
			foreach (var button in scene.It.Descendants<Button>())
			{
				button.Enabled = false;
			}
			scene._BtnSkip.It.Enabled = true;
			yield return scene._Window.RunAnimationIntro2();
			// The checker is removed and the arrow applied at once, so the cursor is visible when
			// the game starts.
			scene.It.Updated -= cursorChecker;
			Cursor.Want(CursorType.Arrow);
			Cursor.ApplyWantedCursor();
			StartGame();
		}

		[ButtonHandler("@BtnOptions")]
		void BtnOptionsClick()
		{
			HideFrame();
			new Options();
		}

		[ButtonHandler("@BtnPlay")]
		void BtnPlayClick()
		{
			// A finished story is cleared and saved before the data is reloaded, so Play begins a
			// new story.
			if (The.Profile.IsStoryComplete)
			{
				The.Profile.IsStoryComplete = false;
				The.Profile.ClearGame("Story");
				The.Application.SaveAppData();
			}
			The.Application.LoadAppData();
			The.Profile.SetGame("Story");
			if (The.Game.Locations.A01_Study_Ext.IsSteppedIn ||
			    The.Application.CommandLineFlags[CommandLineFlag.NoSecondIntro])
			{
				StartGame();
			}
			else
			{
				scene.It.Tasks.Add(Intro2Task());
			}
			ExitFromCloseUps();
		}

		/// <summary>
		/// Follows back locations until one is not a closeup: closeup B backing to closeup A
		/// backing to room R switches straight to R, while a chain ending in null changes nothing.
		/// </summary>
		private void ExitFromCloseUps()
		{
			if (The.Game != null)
			{
				var location = The.Game.CurrentLocation;
				if (location.IsCloseUp())
				{
					bool lastLocationWasNotCloseUps = false;
					Location backLocation = location;
					while (!lastLocationWasNotCloseUps && backLocation != null) {
						backLocation = backLocation.GetBackLocation();
						if (backLocation == null || ! backLocation.IsCloseUp())
						{
							lastLocationWasNotCloseUps = true;
						}
					}
					if (backLocation != null)
					{
						The.Game.Locations.IsFastLocationChangeOnceMode = true;
						The.Game.Locations.SetCurrent(backLocation.Id);
					}
				}
			}
		}

		[ButtonHandler("@BtnRavenRoom")]
		void BtnRavenRoomClick()
		{
			new RavenRoom();
		}
		
		[ButtonHandler("@BtnSkip")]
		void BtnSkipClick()
		{
			scene._Window.RunAnimationIntroStopped();
		}

		[ButtonHandler("@BtnExit")]
		void BtnExitClick()
		{
			The.Application.Exit();
		}
	}
}
