/*
 * Holds the saved state of one play session: inventory, locations, cursor, scenario, goals,
 * tutorial, journal, visit history and hint charge. It also routes location changes.
 * ChangeLocation can go through an exit area of the current location. With no game screen it
 * switches directly with Locations.SetCurrent. Otherwise it queues a task on the game screen's
 * workflow, which waits for other work and locks to clear, may leave close-ups, then switches.
 * ProtoMember numbers fix the save layout; Visualizer and isLocationBeingChanged are not saved.
 */
using System.Collections.ObjectModel;
using System.Collections.Generic;
using Lime;
using Kumquat;
using Sugar;
using ProtoBuf;

namespace MM6.Gameplay
{
	[ProtoContract]
	public class Game
	{
		[ProtoMember(1)]
		public string Id;

		[ProtoMember(2)]
		public Inventory Inventory = new Inventory();

		[ProtoMember(3)]
		public LocationCollection Locations = new LocationCollection();

		[ProtoMember(4)]
		public Cursor Cursor = new Cursor();

		[ProtoMember(5)]
		public Scenario Scenario = new Scenario();

		/// <summary>
		/// Ranges from 0 to 1, and hints are enabled only at 1. With HintRechargeTime 30, each call
		/// to UpdateFromHUD adds delta/30, so a charge of 0 refills after 30 units of summed delta.
		/// </summary>
		[ProtoMember(6)]
		public float HintCharge = 1f;

		[ProtoMember(7)]
		public LocationMusicData Music;

		[ProtoMember(8)]
		public Goals Goals = new Goals();

		[ProtoMember(9)]
		public Tutorial Tutorial = new Tutorial();

		[ProtoMember(10)]
		public List<string> JournalEntries = new List<string>();

		[ProtoMember(11)]
		public List<string> WaitingJournalEntries = new List<string>();

		/// <summary>
		/// Most recent first. RegisterVisit moves a repeated id to index 0, so each id appears at
		/// most once.
		/// </summary>
		[ProtoMember(12)]
		private List<string> visitedLocations = new List<string>();

		[ProtoMember(13)]
		public float HintRechargeTime = 30.0f;

		[ProtoMember(14)]
		public float SolveRechargeTime = 30.0f;

		// The fields below not to be serialized to gamesave
		public Visualizer Visualizer = new Visualizer();

		public Location CurrentLocation { get { return Locations.Current; } }
		public bool IsHintEnabled { get { return HintCharge >= 1.0f; } }
		public ReadOnlyCollection<string> VisitedLocations { get { return visitedLocations.AsReadOnly(); } }

		private bool isLocationBeingChanged;

		public Game()
		{
			Visualizer = new Visualizer(); // do not remove
		}

		public Game(string id)
		{
			Id = id;
			Scenario.Flow.CreateFlow();
		}

		public void GoToStartLocation()
		{
			// Only the "Story" game moves to a start location. A null from GetStartLocationName
			// falls back to the default id.
			if (Id == "Story")
			{
				var startLocationId = Cheats.GetStartLocationName();
				ChangeLocation(startLocationId ?? "A01_Study_Ext");
			}
		}

		public void ChangeLocation(string locationId)
		{
			// A request for the location that is already current does nothing.
			if (CurrentLocation == null || locationId != CurrentLocation.Id)
			{
				ExitArea exitArea = null;
				if (CurrentLocation != null)
				{
					exitArea = CurrentLocation.TryFindExitArea(locationId);
				}
				// The exit-area path needs a game screen because it schedules a workflow task.
				if (exitArea != null && The.GameScreen != null)
				{
					ChangeLocation(exitArea);
				}
				else if (The.GameScreen == null)
				{
					Locations.SetCurrent(locationId);
				}
				else
				{
					ScheduleLocationChange(locationId);
				}
			}
		}

		public void ChangeLocation(ExitArea exitArea)
		{
			// While the current location has a CurrentExit set, further exit-driven changes are
			// ignored.
			if (IsChangeLocationAllowed())
			{
				CurrentLocation.CurrentExit = exitArea;
				ScheduleLocationChange(exitArea.ExitTo);
			}
		}

		private void ScheduleLocationChange(string locationId)
		{
			The.GameScreen.Workflow.Add(ChangeLocationWhenAllowedTask(locationId));
		}

		public bool IsChangeLocationAllowed()
		{
			return CurrentLocation != null && CurrentLocation.CurrentExit == null;
		}

		public void UpdateFromHUD(float delta)
		{
			if (The.Profile.DifficultySettings.IsHintOn)
			{
				HintCharge += delta / HintRechargeTime;
				HintCharge = Mathf.Clamp(HintCharge, 0.0f, 1.0f);
			}
		}

		/// <summary>
		/// Only one change is in flight at a time: a task started while the flag is set ends at
		/// once without switching.
		/// </summary>
		private IEnumerator<object> ChangeLocationWhenAllowedTask(string locationId)
		{
			if (!isLocationBeingChanged)
			{
				isLocationBeingChanged = true;
				// We need to wait until other workflows is completed.
				// 1 because current workflow is this task.
				while (The.GameScreen.Workflow.TaskCount > 1 ||
					(CurrentLocation != null && CurrentLocation.IsLocationChangeLocked))
				{
					yield return 0;
				}
				// Cleared before switching, so a change requested during the switch can start its
				// own task.
				isLocationBeingChanged = false;
				if (The.Game != null)
				{
					var nextLocation = The.Game.Locations[locationId];
					// A combine location is entered only after any close-up has been left.
					if (nextLocation.IsCombine())
					{
						ExitFromCloseUps();
					}
				}
				Locations.SetCurrent(locationId);
			}
		}
		
		/// <summary>
		/// From a non-combine close-up, follows GetBackLocation until it finds a location that is
		/// not a close-up, or reaches null. From a combine close-up, it takes the location under
		/// the current one and calls OnLeave. A found location is switched to in fast-change mode.
		/// </summary>
		private void ExitFromCloseUps()
		{
			if (The.Game != null)
			{
				var currentLocation = The.Game.CurrentLocation;
				if (currentLocation.IsCloseUp())
				{
					Location locationToSwitch = null;
					if (!currentLocation.IsCombine())
					{
						locationToSwitch = currentLocation;
						bool wasLocationFound = false;
						while (!wasLocationFound && locationToSwitch != null)
						{
							locationToSwitch = locationToSwitch.GetBackLocation();
							if (locationToSwitch != null && !locationToSwitch.IsCloseUp())
							{
								wasLocationFound = true;
							}
						}
					}
					else
					{
						var nameOfLocationUnderCurrent = The.Game.Locations.GetNameOfLocationUnderCurrent();
						if (nameOfLocationUnderCurrent != null)
						{
							locationToSwitch = The.Game.Locations[nameOfLocationUnderCurrent];
							currentLocation.OnLeave();
						}
					}

					if (locationToSwitch != null)
					{
						The.Game.Locations.IsFastLocationChangeOnceMode = true;
						The.Game.Locations.SetCurrent(locationToSwitch.Id);
					}
				}
			}
		}

		public void WantMusic(LocationMusicData music, bool isFirstVisit)
		{
			// The same track name leaves Music untouched and plays nothing.
			bool isEqual = Music != null && music != null && Music.TrackName == music.TrackName;
			if (!isEqual)
			{
				// Leaving an exclusive track stops music by playing null.
				if (Music != null && Music.IsExclusive)
				{
					The.SoundManager.PlayMusic(null, true);
				}
				Music = music;
				// A non-looped, non-exclusive track plays only on a first visit.
				if (Music != null && Music.TrackName != null &&
					(isFirstVisit || Music.IsLooped || Music.IsExclusive))
				{
					The.SoundManager.PlayMusic(Music.TrackName, Music.IsLooped);
				}
			}
		}

		public void NewJournalEntry(string entryId)
		{
			// An id already in either list is ignored. New ids wait in WaitingJournalEntries.
			if (!JournalEntries.Contains(entryId) && !WaitingJournalEntries.Contains(entryId))
			{
				WaitingJournalEntries.Add(entryId);
			}
		}

		public void RegisterVisit(Location location)
		{
			string locationId = location.Id;

			if (visitedLocations.Contains(locationId))
			{
				visitedLocations.Remove(locationId);
			}

			visitedLocations.Insert(0, locationId);
		}
		
		public Chapter CurrentChapter()
		{
			// Chapter.A is the result when nothing visited maps to a higher chapter, including an
			// empty history.
			Chapter currentChapter = Chapter.A;
			foreach (var locationToCheck in visitedLocations)
			{
				Chapter chapter = Utils.GetChapter(locationToCheck);
				if (chapter > currentChapter)
				{
					currentChapter = chapter;
				}
			}

			return currentChapter;
		}
	}
}
