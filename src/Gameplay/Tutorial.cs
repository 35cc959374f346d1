/*
 * Decides which tutorials run, runs them and keeps enough serialized state to resume one after
 * loading. Run maps a TutorialType enum value to a TutorialDelegate class through the
 * TutorialDelegateType attribute on that enum field. It seeds the delegate's progress and wraps
 * its CheckCompletion in a TutorialScene pushed onto the game screen. Completion or abort calls
 * TutorialRelease on the tutorial's location and clears CurrentTutorial. Restore replays the saved
 * tutorial when the player is back in its location.
 */
using System;
using System.Collections.Generic;
using Lime;
using Kumquat;
using ProtoBuf;
using Console = System.Console;

namespace MM6.Gameplay
{
	[ProtoContract]
	public class Tutorial
	{
		/// <summary>
		/// Mode 1 shows every tutorial and 2 shows only the subset in IsTutorialNeccessary; any
		/// other value, such as 0, shows none. The help dialog in WouldYouLikeHelpTask sets it.
		/// </summary>
		[ProtoMember(1)]
		public int Mode = 1;

		/// <summary>
		/// Non-null from Run until completion or abort. Its StateIndex is refreshed on every
		/// completion check, so a save holds the current step.
		/// </summary>
		[ProtoMember(2)]
		public TutorialHelpers.TutorialData CurrentTutorial;

		[ProtoMember(3)]
		List<TutorialHelpers.TutorialType> shownTutorials = new
			List<TutorialHelpers.TutorialType>();

		[ProtoMember(4)]
		bool isMapTutorialShown = false;

		public void Restore(Location location)
		{
			// Only resumes when no tutorial scene is open and the player is in the tutorial's own
			// location. CurrentTutorial still has the same type, so Run reuses its saved
			// StateIndex.
			if (CurrentTutorial != null &&
				The.GameScreen.IsTutorialContainerEmpty() &&
				CurrentTutorial.LocationId == location.Id)
			{
				shownTutorials.Remove(CurrentTutorial.TutorialType);
				Run(location, CurrentTutorial.TutorialType);
			}
		}

		public void ShowMapTutorial()
		{
			// Requires Mode 1 exactly, so mode 2 players never see the map tutorial, and
			// isMapTutorialShown limits it to once per save.
			if (!isMapTutorialShown 
				&& CommandLineFlag.NoTutorial.IsSet() == false
				&& Mode == 1 
				&& The.Profile.DifficultySettings.IsTutorialOn)
			{
				isMapTutorialShown = true;
				var tutorialWindow = new Shell.TutorialDialog();
				tutorialWindow.Win.RunAnimationMap();
				tutorialWindow.IsCloseOnClickMode = true;
			}
		}

		/// <summary>
		/// Coroutine that yields null each frame while the help dialog is open. It ends at once
		/// when tutorials are disabled or Mode is already 0.
		/// </summary>
		public IEnumerator<object> WouldYouLikeHelpTask()
		{
			if (!CommandLineFlag.NoTutorial.IsSet() 
				&& Mode != 0 
				&& The.Profile.DifficultySettings.IsTutorialOn)
			{
				var tutorialWindow = new Shell.TutorialDialog();
				tutorialWindow.Selected = tutorialMode => Mode = tutorialMode;
				
				while (tutorialWindow.IsActive)
				{
					yield return null;
				}
			}
		}

		public void Run(Location location, TutorialHelpers.TutorialType tutorialType)
		{
			if (!IsTutorialNeccessary(tutorialType) ||
				Scenario.IsAutoPlayModeOn ||
				CommandLineFlag.NoTutorial.IsSet() ||
				!The.Profile.DifficultySettings.IsTutorialOn)
			{
				return;
			}

			if (shownTutorials.Contains(tutorialType))
			{
				return;
			}

			// Marked shown before running; Restore unmarks the one it resumes.
			shownTutorials.Add(tutorialType);

			Type enumType = typeof(TutorialHelpers.TutorialType);
			var field = enumType.GetField(tutorialType.ToString());
			// The enum field must carry a TutorialDelegateType attribute, or indexing [0] throws.
			// Its Type is created through its parameterless constructor; the as-cast yields null
			// if that type is not a TutorialDelegate.
			var attributes = field.GetCustomAttributes(
				typeof(TutorialHelpers.TutorialDelegateType), false);
			var d = (attributes as TutorialHelpers.TutorialDelegateType[])[0].Type;
			var tutorialDelegate = d.InvokeMember("new",
				                       System.Reflection.BindingFlags.CreateInstance,
				                       null, null, null)
				as TutorialHelpers.TutorialDelegate;

			// Saved progress is reused only for the same tutorial type. For example, a saved
			// CombineTwo at step 1 resumes at step 1, while any other type starts at 0.
			int stateIndex = CurrentTutorial != null && CurrentTutorial.TutorialType == tutorialType
				? CurrentTutorial.StateIndex : 0;
			CurrentTutorial = new TutorialHelpers.TutorialData()
			{
				TutorialType = tutorialType,
				LocationId = location.Id,
				StateIndex = stateIndex
			};

			// Initialize must precede Run, because the delegates' Run and CheckCompletion read
			// location and stateIndex.
			tutorialDelegate.Initialize(location, stateIndex);
			// Given to the scene as its completion test. Each call copies the delegate's step into
			// CurrentTutorial; on completion it releases the location and clears CurrentTutorial.
			Func<Shell.TutorialScene, bool> checkCompletion =
				delegate(Shell.TutorialScene dialog)
				{
					var result = tutorialDelegate.CheckCompletion(dialog);

					if (CurrentTutorial != null)
					{
						CurrentTutorial.StateIndex = tutorialDelegate.StateIndex;
					}

					if (result)
					{
						if (CurrentTutorial != null)
						{
							The.Game.Locations[CurrentTutorial.LocationId].TutorialRelease();
						}
						CurrentTutorial = null;
					}

					if (!result && CurrentTutorial != null)
					{
						if (The.Game.CurrentLocation.Id != CurrentTutorial.LocationId
							|| CurrentTutorial.TutorialType != dialog.TutorialType)
						{
							// Fix issue with outstaying window to interrupt other tutorial window
							dialog.Abort();
						}
					}

					return result;
				};

			var scene = new Shell.TutorialScene(tutorialType, checkCompletion);
			// Abort closes the scene and does the same release and clearing as completion, so a
			// later Run of another type starts fresh.
			scene.Aborted = delegate()
			{
				scene.Close();
				if (CurrentTutorial != null)
				{
					The.Game.Locations[CurrentTutorial.LocationId].TutorialRelease();
				}
				CurrentTutorial = null;
			};
			The.GameScreen.PushTutorial(scene);

			// The scene is pushed before the delegate runs, because the delegates highlight
			// widgets through it.
			tutorialDelegate.Run(scene);
		}

		bool IsTutorialNeccessary(TutorialHelpers.TutorialType type)
		{
			bool tutorialNeccessary = false;

			switch (Mode)
			{
				case 1:
					tutorialNeccessary = true;
					break;
				case 2:
					// Mode 2 keeps only these twelve tutorial types; every other type is skipped.
					if (type == TutorialHelpers.TutorialType.RavenCoin ||
						type == TutorialHelpers.TutorialType.Raven ||
						type == TutorialHelpers.TutorialType.HO ||
						type == TutorialHelpers.TutorialType.AromaLampHO ||
						type == TutorialHelpers.TutorialType.CombineStart ||
						type == TutorialHelpers.TutorialType.CombineOne ||
						type == TutorialHelpers.TutorialType.CombineTwo ||
						type == TutorialHelpers.TutorialType.RavenRoom ||
						type == TutorialHelpers.TutorialType.InteractiveHO01 ||
						type == TutorialHelpers.TutorialType.InteractiveHO03 ||
						type == TutorialHelpers.TutorialType.InteractiveHO04 ||
						type == TutorialHelpers.TutorialType.IrvingSketchBook)
					{
						tutorialNeccessary = true;
					}
					else
					{
						tutorialNeccessary = false;
					}

					break;
			}

			return tutorialNeccessary;
		}
	}
}
