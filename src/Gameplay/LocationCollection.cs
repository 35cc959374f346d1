/*
 * Keeps the game's location objects and a stack of ids for the locations that are currently alive.
 * The last id on the stack is the current scene. Each location is created on first access by
 * reflection from its id and then cached. SetCurrent either switches at once or queues a coroutine
 * on the game screen's workflow. That coroutine locks both scenes, waits for the leaving scene's
 * tasks, runs the leave and enter effects, and then unlinks scenes that are no longer kept. Moving
 * into a location that Utils.IsCloseup accepts keeps the scenes below it alive, while moving
 * anywhere else clears them. The typed properties only cast what the indexer returns.
 */
using System;
using System.Linq;
using System.Collections.Generic;
using ProtoBuf;
using Lime;
using MM6.Locations;
using MM6.Toolbox;

namespace MM6.Gameplay
{
	/// <summary>
	/// Only the fields marked ProtoMember are written to a save: the created locations, the alive
	/// stack and the one-shot flag. The static captions cache is rebuilt on demand instead.
	/// </summary>
	[ProtoContract]
	public class LocationCollection
	{
		/// <summary>
		/// Cache of created locations keyed by the id exactly as passed to the indexer, including
		/// any dashes. The indexer treats a null lookup here as "not created yet". Because the map
		/// is serialized, restored instances are returned without going through reflection again.
		/// </summary>
		[ProtoMember(1)] private Map<Location> locations = new Map<Location>();
		/// <summary>
		/// Ordered ids of the live scenes, oldest first. Current reads the last entry and
		/// GetNameOfLocationUnderCurrent reads the second to last, so the order of this list is
		/// what those two rely on.
		/// </summary>
		[ProtoMember(2)] private List<string> aliveLocations = new List<string>();

		#region Properties
		/// <summary>
		/// One-shot switch: SetCurrent reads it and then clears it on every call, so setting it
		/// affects only the next location change. It is also saved with the game.
		/// </summary>
		[ProtoMember(3)]
		public bool IsFastLocationChangeOnceMode;
		/// <summary>
		/// Lazily built id-to-caption table shared by all instances; Captions fills it on first
		/// read and never refreshes it.
		/// </summary>
		private static Dictionary<string,string> captions;
		
		/// <summary>
		/// Each typed accessor goes through the indexer, so reading it may create and initialize
		/// the location. The `as` cast yields null if the cached object is not of that class.
		/// </summary>
		public MM6.Locations.A04a_Raven_Room_Table_CU A04a_Raven_Room_Table_CU { get { return this["A04a_Raven_Room_Table_CU"] as MM6.Locations.A04a_Raven_Room_Table_CU; } }
		
		public MM6.Locations.A05_Raven_Room_HOS A05_Raven_Room_HOS { get { return this["A05_Raven_Room_HOS"] as MM6.Locations.A05_Raven_Room_HOS; } }
		
		public MM6.Locations.B02_Yard_Trash_IHOS B02_Yard_Trash_IHOS { get { return this["B02_Yard_Trash_IHOS"] as MM6.Locations.B02_Yard_Trash_IHOS; } }
		
		public MM6.Locations.Combine_Equipment Combine_Equipment { get { return this["Combine_Equipment"] as MM6.Locations.Combine_Equipment; } }
		
		public MM6.Locations.Combine_Lamp Combine_Lamp { get { return this["Combine_Lamp"] as MM6.Locations.Combine_Lamp; } }
		
		public MM6.Locations.MaryDickens MaryDickens { get { return this["MaryDickens"] as MM6.Locations.MaryDickens; } }
		
		public static Dictionary<string,string> Captions
		{
			// On first use, reads the captions from the animation data of a MapThumbs scene. For
			// each marker on the "Thumb" node, the caption is the first key of the "Text" animator
			// on "LocationId" whose frame is at or after the marker's frame. With markers at
			// frames 0 and 10 and text keys at 0, 8 and 12, they get the keys at 0 and 12. First
			// throws if a marker has no key at or after it, and a repeated marker id keeps the
			// last caption.
			get
			{
				if (captions == null)
				{
					captions = new Dictionary<string,string>();
					// The scene instance is created only so its nodes, markers and animators can
					// be read; it is not kept.
					var mapThumb = new MM6.Scenes.MapThumbs();
					var thumbs = mapThumb.It["Thumb"];
					var captionContainer = thumbs["LocationId"];
					foreach (var marker in thumbs.Markers)
					{
						string locationId = marker.Id;
						var firstCaptionKey =
							captionContainer.Animators["Text"].Keys
								.First(k => k.Frame >= marker.Frame);
						var caption = (string)firstCaptionKey.Value;
						captions[locationId] = caption;
					}
				}
				return captions;
			}
		}

		/// <summary>
		/// Returns null when the alive stack is empty, which SetCurrent uses to take the immediate
		/// path. Resolving the id through the indexer can create the location.
		/// </summary>
		public Location Current
		{
			get
			{
				int count = aliveLocations.Count;
				return count > 0 ? this[aliveLocations[count - 1]] : null;
			}
		} 
		#endregion
		
		/// <summary>
		/// Returns the cached location or builds it from the id. A dash in the id becomes an
		/// underscore in the type name: "B01-Yard" gives ApplicationName.Locations.B01_Yard in
		/// assembly ApplicationName.Game. The type needs a constructor that takes no arguments and
		/// must derive from Location.
		/// </summary>
		public Location this[string id]
		{
			get
			{
				var location = locations[id];
				if (location == null)
				{
					Debug.Write("Creating location: " + id);
					string typeName = Application.Name + ".Locations." + id.Replace('-', '_') + ", " + Application.Name + ".Game";
					var t = Type.GetType(typeName);
					if (t != null)
					{
						location = t.InvokeMember("new", System.Reflection.BindingFlags.CreateInstance, null, null, null) as Location; 
						// The instance is cached before Initialize runs. As a result, any lookup
						// of the same id made during Initialize returns this object instead of
						// building a second one.
						locations[id] = location;
						location.Initialize();
					}
					else
					{
						// An id that maps to no type fails here on every access, including through
						// the typed properties.
						throw new Lime.Exception("Location {0} does not implemented.", id);
					}
				}
				return location;
			}
		}

		/// <summary>
		/// When nothing is current yet, or the one-shot flag is set, the new location is pushed
		/// with no transition. Otherwise the change is queued as a workflow task, so Current still
		/// reports the old location until that task adds the new id.
		/// </summary>
		public void SetCurrent(string locationName)
		{
			if (Current == null || IsFastLocationChangeOnceMode)
			{
				PushLocationToLive(locationName);
			}
			else
			{
				// The leaving location is captured now. If SetCurrent is called again before the
				// task adds the new id, both queued tasks are built with the same leaving
				// location.
				The.GameScreen.Workflow.Add(ChangeLocationTask(Current, locationName));
			}
			IsFastLocationChangeOnceMode = false;
		}

		/// <summary>
		/// Instant switch with no effects. For a location that is not a close-up, every alive scene
		/// is first unlinked and dropped, oldest first. The new id is then appended, the game
		/// screen is told about it, and OnEnter runs last.
		/// </summary>
		private void PushLocationToLive(string locationName)
		{
			var location = this[locationName];
			if (!Utils.IsCloseup(location))
				while (aliveLocations.Count > 0)
				{
					// Always removes index 0, so the loop ends once the list is empty whatever its
					// length.
					this[aliveLocations[0]].Unlink();
					aliveLocations.RemoveAt(0);
				}
			aliveLocations.Add(locationName);
			// The game screen can be absent here, for instance when this runs before the screen
			// exists; the push is skipped then but OnEnter still runs.
			if (The.GameScreen != null)
				The.GameScreen.PushCurrentLocation();
			location.OnEnter();
		}

		/// <summary>
		/// Coroutine run by the workflow that SetCurrent adds it to; each yield of 0 gives up
		/// control until the next pass. Both scenes stay locked from the start until the final
		/// cleanup is done.
		/// </summary>
		private IEnumerator<object> ChangeLocationTask(Location currentLocation, string newLocationName)
		{
			var nextLocation = this[newLocationName];
			currentLocation.Lock();
			nextLocation.Lock();
			// Transition waits until the leaving scene has no pending workflow tasks, so its own
			// animations finish first. The museum is exempt while its sketch book is in progress
			// (state 1); there the scene's workflow is not drained before moving on.
			if (!(currentLocation == The.Game.Locations.B17_Museum &&
				The.Game.Locations.B17_Museum.SketchBookState == 1))
				while (currentLocation.Workflow.TaskCount > 0)
					yield return 0;
			
			// Taken before the transition; only IsExitBack is used later, to decide whether the
			// leaving scene is dropped.
			var exitData = currentLocation.Effects.GetExitData();
			// A target that is already alive, such as the scene under a close-up when returning to
			// it, is not added again and the game screen is not pushed. In that case
			// OnChangeLocationWithoutPush is called after the transition instead.
			bool isAlreadyLive = aliveLocations.Contains(newLocationName);
			if (!isAlreadyLive)
			{
				aliveLocations.Add(newLocationName);
				The.GameScreen.PushCurrentLocation();
			}
			// OnLeave and OnEnter both run before the transition effects start.
			currentLocation.OnLeave();
			nextLocation.OnEnter();
			yield return TransitionTask(currentLocation, nextLocation);
			// The leaving scene is dropped on a back exit or when the target is not a close-up.
			// Going from B01_Yard into B01a_Yard_Bush_CU without a back exit leaves [B01_Yard,
			// B01a_Yard_Bush_CU]. Going back out with IsExitBack set leaves [B01_Yard].
			if (exitData.IsExitBack || !Utils.IsCloseup(nextLocation))
			{
				currentLocation.Unlink();
				aliveLocations.Remove(currentLocation.Id);
			}
			if (isAlreadyLive)
			{
				The.GameScreen.OnChangeLocationWithoutPush();
			}
			// The ids are gathered first and removed in a second loop, because removing from
			// aliveLocations inside its own foreach would throw. The test on nextLocation is the
			// same for every entry, so nothing is gathered when the target is a close-up.
			var aliveIds = new List<string>();
			foreach (var lId in aliveLocations)
				if (lId != currentLocation.Id && lId != nextLocation.Id && !Utils.IsCloseup(nextLocation))
					aliveIds.Add(lId);
			foreach (var lId in aliveIds)
			{
				this[lId].Unlink();
				aliveLocations.Remove(lId);
			}
			// Unlocking comes last, after every unlink, so neither scene is unlocked while the
			// stack is still changing.
			currentLocation.Unlock();
			nextLocation.Unlock();
		}

		/// <summary>
		/// Sets the close-up flags on the exit data from both scenes and starts the leave and enter
		/// effects together. It then waits until neither scene's effects report busy.
		/// </summary>
		private IEnumerator<object> TransitionTask(Location locationFrom, Location locationTo)
		{
			var exitData = locationFrom.Effects.GetExitData();
			// The flags are set before Leave and Enter are called with this exit data.
			exitData.IsToCloseUp = Utils.IsCloseup(locationTo);
			exitData.IsFromCloseUp = Utils.IsCloseup(locationFrom);
			locationFrom.Effects.Leave(exitData);
			locationTo.Effects.Enter(exitData);
			while (locationTo.Effects.IsBusy || locationFrom.Effects.IsBusy)
				yield return 0;
		}

		/// <summary>
		/// Yields the live locations oldest first, resolving each id through the indexer as the
		/// enumeration advances.
		/// </summary>
		public IEnumerable<Location> AliveLocations()
		{
			for (int i = 0; i < aliveLocations.Count; i++)
			{
				yield return this[aliveLocations[i]];
			}
		}

		/// <summary>
		/// The scene directly below the current one. With fewer than two live scenes the index is
		/// -1 or -2 and the list access throws ArgumentOutOfRangeException.
		/// </summary>
		public string GetNameOfLocationUnderCurrent()
		{
			var underCurrentIndex = aliveLocations.Count - 2;
			return aliveLocations[underCurrentIndex];
		}

		public bool IsAllAliveLocationsIdle()
		{
			// True when every live scene's workflow has no tasks; also true when no scene is
			// alive.
			return aliveLocations.All(lId => this[lId].Workflow.TaskCount == 0);
		}
		/// <summary>
		/// Same pattern as the accessors above: a lookup by id followed by a cast, creating the
		/// location on first use.
		/// </summary>
		public MM6.Locations.A01a_StudyExt_Window_CU A01a_StudyExt_Window_CU { get { return this["A01a_StudyExt_Window_CU"] as MM6.Locations.A01a_StudyExt_Window_CU; } }
		
		public MM6.Locations.A01b_StudyExt_Door_CU A01b_StudyExt_Door_CU { get { return this["A01b_StudyExt_Door_CU"] as MM6.Locations.A01b_StudyExt_Door_CU; } }
		
		public MM6.Locations.A01_Study_Ext A01_Study_Ext { get { return this["A01_Study_Ext"] as MM6.Locations.A01_Study_Ext; } }
		
		public MM6.Locations.A02a_Foyer_Table_CU A02a_Foyer_Table_CU { get { return this["A02a_Foyer_Table_CU"] as MM6.Locations.A02a_Foyer_Table_CU; } }
		
		public MM6.Locations.A02b_Foyer_Door_CU A02b_Foyer_Door_CU { get { return this["A02b_Foyer_Door_CU"] as MM6.Locations.A02b_Foyer_Door_CU; } }
		
		public MM6.Locations.A02_Foyer A02_Foyer { get { return this["A02_Foyer"] as MM6.Locations.A02_Foyer; } }
		
		public MM6.Locations.A03_PlayerStudy A03_PlayerStudy { get { return this["A03_PlayerStudy"] as MM6.Locations.A03_PlayerStudy; } }
		
		public MM6.Locations.A03b_Study_Mantel_CU A03b_Study_Mantel_CU { get { return this["A03b_Study_Mantel_CU"] as MM6.Locations.A03b_Study_Mantel_CU; } }

		public MM6.Locations.A04_RavenRoom A04_RavenRoom {get {return this["A04_RavenRoom"] as MM6.Locations.A04_RavenRoom;}}
		
		public MM6.Locations.B01_Yard B01_Yard { get { return this["B01_Yard"] as MM6.Locations.B01_Yard; } }
		
		public MM6.Locations.B01a_Yard_Bush_CU B01a_Yard_Bush_CU { get { return this["B01a_Yard_Bush_CU"] as MM6.Locations.B01a_Yard_Bush_CU; } }
		
		public MM6.Locations.B01b_Yard_Trap_CU B01b_Yard_Trap_CU { get { return this["B01b_Yard_Trap_CU"] as MM6.Locations.B01b_Yard_Trap_CU; } }
		
		public MM6.Locations.B12a_Entrance_Lantern_CU B12a_Entrance_Lantern_CU { get { return this["B12a_Entrance_Lantern_CU"] as MM6.Locations.B12a_Entrance_Lantern_CU; } }
		
		public MM6.Locations.B12_Entrance B12_Entrance { get { return this["B12_Entrance"] as MM6.Locations.B12_Entrance; } }
		
		public MM6.Locations.B13_Entrance_Warriors_PZ B13_Entrance_Warriors_PZ { get { return this["B13_Entrance_Warriors_PZ"] as MM6.Locations.B13_Entrance_Warriors_PZ; } }
		
		public MM6.Locations.B05_Backyard B05_Backyard { get { return this["B05_Backyard"] as MM6.Locations.B05_Backyard; } }
		
		public MM6.Locations.B14b_Foyer_Santa_CU B14b_Foyer_Santa_CU { get { return this["B14b_Foyer_Santa_CU"] as MM6.Locations.B14b_Foyer_Santa_CU; } }
		
		public MM6.Locations.B14c_Foyer_Base_CU B14c_Foyer_Base_CU { get { return this["B14c_Foyer_Base_CU"] as MM6.Locations.B14c_Foyer_Base_CU; } }
		
		public MM6.Locations.B14_Foyer B14_Foyer { get { return this["B14_Foyer"] as MM6.Locations.B14_Foyer; } }
		
		public MM6.Locations.B15_Foyer_Books_PZ B15_Foyer_Books_PZ { get { return this["B15_Foyer_Books_PZ"] as MM6.Locations.B15_Foyer_Books_PZ; } }
		
		public MM6.Locations.B16_Foyer_Bag_HOS B16_Foyer_Bag_HOS { get { return this["B16_Foyer_Bag_HOS"] as MM6.Locations.B16_Foyer_Bag_HOS; } }
		
		public MM6.Locations.B05c_Backyard_Monument_PZ B05c_Backyard_Monument_PZ { get { return this["B05c_Backyard_Monument_PZ"] as MM6.Locations.B05c_Backyard_Monument_PZ; } }
		
		public MM6.Locations.B05d_Wheel_CU B05d_Wheel_CU { get { return this["B05d_Wheel_CU"] as MM6.Locations.B05d_Wheel_CU; } }
		
		public MM6.Locations.B01c_Yard_Vane_CU B01c_Yard_Vane_CU { get { return this["B01c_Yard_Vane_CU"] as MM6.Locations.B01c_Yard_Vane_CU; } }
		
		public MM6.Locations.B05a_Backyard_PowerSaw_CU B05a_Backyard_PowerSaw_CU { get { return this["B05a_Backyard_PowerSaw_CU"] as MM6.Locations.B05a_Backyard_PowerSaw_CU; } }
		
		public MM6.Locations.B05b_Backyard_Plate_CU B05b_Backyard_Plate_CU { get { return this["B05b_Backyard_Plate_CU"] as MM6.Locations.B05b_Backyard_Plate_CU; } }
		
		public MM6.Locations.B08_Backyard_Path_PZ B08_Backyard_Path_PZ { get { return this["B08_Backyard_Path_PZ"] as MM6.Locations.B08_Backyard_Path_PZ; } }
		
		public MM6.Locations.B14a_Foyer_Statues_CU B14a_Foyer_Statues_CU { get { return this["B14a_Foyer_Statues_CU"] as MM6.Locations.B14a_Foyer_Statues_CU; } }
		
		public MM6.Locations.B20_Cellar_Chest_PZ B20_Cellar_Chest_PZ { get { return this["B20_Cellar_Chest_PZ"] as MM6.Locations.B20_Cellar_Chest_PZ; } }
		
		public MM6.Locations.B04_Wharf B04_Wharf { get { return this["B04_Wharf"] as MM6.Locations.B04_Wharf; } }
		
		public MM6.Locations.B09_Shed B09_Shed { get { return this["B09_Shed"] as MM6.Locations.B09_Shed; } }
		
		public MM6.Locations.B09a_Shed_Shelf_CU B09a_Shed_Shelf_CU { get { return this["B09a_Shed_Shelf_CU"] as MM6.Locations.B09a_Shed_Shelf_CU; } }
		
		public MM6.Locations.B09c_Shed_Table_CU B09c_Shed_Table_CU { get { return this["B09c_Shed_Table_CU"] as MM6.Locations.B09c_Shed_Table_CU; } }
		
		public MM6.Locations.B04a_Wharf_Statue1_CU B04a_Wharf_Statue1_CU { get { return this["B04a_Wharf_Statue1_CU"] as MM6.Locations.B04a_Wharf_Statue1_CU; } }
		
		public MM6.Locations.B04b_Wharf_Statue2_CU B04b_Wharf_Statue2_CU { get { return this["B04b_Wharf_Statue2_CU"] as MM6.Locations.B04b_Wharf_Statue2_CU; } }
		
		public MM6.Locations.B03_River B03_River { get { return this["B03_River"] as MM6.Locations.B03_River; } }
		
		public MM6.Locations.B04c_Wharf_Bridge_CU B04c_Wharf_Bridge_CU { get { return this["B04c_Wharf_Bridge_CU"] as MM6.Locations.B04c_Wharf_Bridge_CU; } }
		
		public MM6.Locations.B03a_River_Swing_CU B03a_River_Swing_CU { get { return this["B03a_River_Swing_CU"] as MM6.Locations.B03a_River_Swing_CU; } }
		
		public MM6.Locations.B03b_River_Net_CU B03b_River_Net_CU { get { return this["B03b_River_Net_CU"] as MM6.Locations.B03b_River_Net_CU; } }
		
		public MM6.Locations.B10a_Shed_Carousel_PZ B10a_Shed_Carousel_PZ { get { return this["B10a_Shed_Carousel_PZ"] as MM6.Locations.B10a_Shed_Carousel_PZ; } }
		
		public MM6.Locations.B10b_Shed_Carousel_Front_CU B10b_Shed_Carousel_Front_CU { get { return this["B10b_Shed_Carousel_Front_CU"] as MM6.Locations.B10b_Shed_Carousel_Front_CU; } }
		
		public MM6.Locations.B10c_Shed_Carousel_Figurine_CU B10c_Shed_Carousel_Figurine_CU { get { return this["B10c_Shed_Carousel_Figurine_CU"] as MM6.Locations.B10c_Shed_Carousel_Figurine_CU; } }
		
		public MM6.Locations.B03c_River_Trough_CU B03c_River_Trough_CU { get { return this["B03c_River_Trough_CU"] as MM6.Locations.B03c_River_Trough_CU; } }
		
		public MM6.Locations.B09b_Shed_PotteryKiln_CU B09b_Shed_PotteryKiln_CU { get { return this["B09b_Shed_PotteryKiln_CU"] as MM6.Locations.B09b_Shed_PotteryKiln_CU; } }
		
		public MM6.Locations.B04g_Wharf_Posts_CU B04g_Wharf_Posts_CU { get { return this["B04g_Wharf_Posts_CU"] as MM6.Locations.B04g_Wharf_Posts_CU; } }
		
		public MM6.Locations.B04d_Wharf_Trees_CU B04d_Wharf_Trees_CU { get { return this["B04d_Wharf_Trees_CU"] as MM6.Locations.B04d_Wharf_Trees_CU; } }
		
		public MM6.Locations.B04f_Wharf_Scarecrow_CU B04f_Wharf_Scarecrow_CU { get { return this["B04f_Wharf_Scarecrow_CU"] as MM6.Locations.B04f_Wharf_Scarecrow_CU; } }
		
		public MM6.Locations.B17a_Museum_SpanishCorner_CU B17a_Museum_SpanishCorner_CU { get { return this["B17a_Museum_SpanishCorner_CU"] as MM6.Locations.B17a_Museum_SpanishCorner_CU; } }
		
		public MM6.Locations.B17b_Museum_RussianCorner_CU B17b_Museum_RussianCorner_CU { get { return this["B17b_Museum_RussianCorner_CU"] as MM6.Locations.B17b_Museum_RussianCorner_CU; } }
		
		public MM6.Locations.B17e_Museum_Safe_CU B17e_Museum_Safe_CU { get { return this["B17e_Museum_Safe_CU"] as MM6.Locations.B17e_Museum_Safe_CU; } }
		
		public MM6.Locations.B17_Museum B17_Museum { get { return this["B17_Museum"] as MM6.Locations.B17_Museum; } }
		
		public MM6.Locations.B04e_Wharf_Cage_CU B04e_Wharf_Cage_CU { get { return this["B04e_Wharf_Cage_CU"] as MM6.Locations.B04e_Wharf_Cage_CU; } }
		
		public MM6.Locations.B17c_Museum_Cabinet_CU B17c_Museum_Cabinet_CU { get { return this["B17c_Museum_Cabinet_CU"] as MM6.Locations.B17c_Museum_Cabinet_CU; } }
		
		public MM6.Locations.B17d_Museum_Cabinet_Right_CU B17d_Museum_Cabinet_Right_CU { get { return this["B17d_Museum_Cabinet_Right_CU"] as MM6.Locations.B17d_Museum_Cabinet_Right_CU; } }
		
		public MM6.Locations.B18_Museum_Drawing_PZ B18_Museum_Drawing_PZ { get { return this["B18_Museum_Drawing_PZ"] as MM6.Locations.B18_Museum_Drawing_PZ; } }
		
		public MM6.Locations.B04h_Wharf_Boat_CU B04h_Wharf_Boat_CU { get { return this["B04h_Wharf_Boat_CU"] as MM6.Locations.B04h_Wharf_Boat_CU; } }
		
		public MM6.Locations.B04i_Wharf_Aft_CU B04i_Wharf_Aft_CU { get { return this["B04i_Wharf_Aft_CU"] as MM6.Locations.B04i_Wharf_Aft_CU; } }
		
		public MM6.Locations.B04j_Wharf_Compass_CU B04j_Wharf_Compass_CU { get { return this["B04j_Wharf_Compass_CU"] as MM6.Locations.B04j_Wharf_Compass_CU; } }
		
		public MM6.Locations.B19a_Cellar_Bed_CU B19a_Cellar_Bed_CU { get { return this["B19a_Cellar_Bed_CU"] as MM6.Locations.B19a_Cellar_Bed_CU; } }
		
		public MM6.Locations.B19_Cellar B19_Cellar { get { return this["B19_Cellar"] as MM6.Locations.B19_Cellar; } }
		
		public MM6.Locations.Combine_Fluger Combine_Fluger { get { return this["Combine_Fluger"] as MM6.Locations.Combine_Fluger; } }
		
		public MM6.Locations.Combine_Powder Combine_Powder { get { return this["Combine_Powder"] as MM6.Locations.Combine_Powder; } }
		
		public MM6.Locations.A02c_Foyer_Ladder_CU A02c_Foyer_Ladder_CU { get { return this["A02c_Foyer_Ladder_CU"] as MM6.Locations.A02c_Foyer_Ladder_CU; } }
		
		public MM6.Locations.A03a_Study_Table_CU A03a_Study_Table_CU { get { return this["A03a_Study_Table_CU"] as MM6.Locations.A03a_Study_Table_CU; } }
		
		public MM6.Locations.A02d_Foyer_Door_PZ A02d_Foyer_Door_PZ { get { return this["A02d_Foyer_Door_PZ"] as MM6.Locations.A02d_Foyer_Door_PZ; } }
		
		public MM6.Locations.B17f_RussianCorner_CU B17f_RussianCorner_CU { get { return this["B17f_RussianCorner_CU"] as MM6.Locations.B17f_RussianCorner_CU; } }
		
		public MM6.Locations.EnchantedSoldier EnchantedSoldier { get { return this["EnchantedSoldier"] as MM6.Locations.EnchantedSoldier; } }
		
		public MM6.Locations.B19b_Cellar_Chest_CU B19b_Cellar_Chest_CU { get { return this["B19b_Cellar_Chest_CU"] as MM6.Locations.B19b_Cellar_Chest_CU; } }

		public MM6.Locations.B03d_River_View_CU B03d_River_View_CU {get {return this["B03d_River_View_CU"] as MM6.Locations.B03d_River_View_CU;}}
		
		public MM6.Locations.Combine_Sail Combine_Sail { get { return this["Combine_Sail"] as MM6.Locations.Combine_Sail; } }
		
		public MM6.Locations.C01_Bridge C01_Bridge {get {return this["C01_Bridge"] as MM6.Locations.C01_Bridge;}}
		
		public MM6.Locations.C02_Tavern C02_Tavern { get { return this["C02_Tavern"] as MM6.Locations.C02_Tavern; } }
		
		public MM6.Locations.C02a_Tavern_kite_CU C02a_Tavern_kite_CU { get { return this["C02a_Tavern_kite_CU"] as MM6.Locations.C02a_Tavern_kite_CU; } }
		
		public MM6.Locations.C03_Tavern_CommonRoom C03_Tavern_CommonRoom { get { return this["C03_Tavern_CommonRoom"] as MM6.Locations.C03_Tavern_CommonRoom; } }
		
		public MM6.Locations.C00_Boat C00_Boat { get { return this["C00_Boat"] as MM6.Locations.C00_Boat; } }

		public MM6.Locations.B04k_Wharf_Roses_CU B04k_Wharf_Roses_CU {get {return this["B04k_Wharf_Roses_CU"] as MM6.Locations.B04k_Wharf_Roses_CU;}}

		public MM6.Locations.C01a_Bridge_Irving_CU C01a_Bridge_Irving_CU { get { return this["C01a_Bridge_Irving_CU"] as MM6.Locations.C01a_Bridge_Irving_CU; } }
		
		public MM6.Locations.C03a_Tavern_CommonRoom_Armonika_CU C03a_Tavern_CommonRoom_Armonika_CU { get { return this["C03a_Tavern_CommonRoom_Armonika_CU"] as MM6.Locations.C03a_Tavern_CommonRoom_Armonika_CU; } }
		
		public MM6.Locations.C01b_Bridge_Flowers_PZ C01b_Bridge_Flowers_PZ { get { return this["C01b_Bridge_Flowers_PZ"] as MM6.Locations.C01b_Bridge_Flowers_PZ; } }
		
		public MM6.Locations.C03c_Tavern_CommonRoom_Bar_CU C03c_Tavern_CommonRoom_Bar_CU { get { return this["C03c_Tavern_CommonRoom_Bar_CU"] as MM6.Locations.C03c_Tavern_CommonRoom_Bar_CU; } }
		
		public MM6.Locations.C04b_CommonRoom_ChestOfDrawers_CU C04b_CommonRoom_ChestOfDrawers_CU { get { return this["C04b_CommonRoom_ChestOfDrawers_CU"] as MM6.Locations.C04b_CommonRoom_ChestOfDrawers_CU; } }
		
		public MM6.Locations.C04d_CommonRoom_Door_CU C04d_CommonRoom_Door_CU { get { return this["C04d_CommonRoom_Door_CU"] as MM6.Locations.C04d_CommonRoom_Door_CU; } }
		
		public MM6.Locations.Combine_Bottle Combine_Bottle { get { return this["Combine_Bottle"] as MM6.Locations.Combine_Bottle; } }

		public MM6.Locations.C04g_CommomRoom_Bar_Clock_CU C04g_CommomRoom_Bar_Clock_CU { get { return this["C04g_CommomRoom_Bar_Clock_CU"] as MM6.Locations.C04g_CommomRoom_Bar_Clock_CU; } }
		
		public MM6.Locations.C04f_CommonRoom_Shield_CU C04f_CommonRoom_Shield_CU { get { return this["C04f_CommonRoom_Shield_CU"] as MM6.Locations.C04f_CommonRoom_Shield_CU; } }
		
		public MM6.Locations.C01b_Bridge_Treasures_CU C01b_Bridge_Treasures_CU { get { return this["C01b_Bridge_Treasures_CU"] as MM6.Locations.C01b_Bridge_Treasures_CU; } }
		
		public MM6.Locations.C04e_CommonRoom_Cabinet_CU_PZ C04e_CommonRoom_Cabinet_CU_PZ { get { return this["C04e_CommonRoom_Cabinet_CU_PZ"] as MM6.Locations.C04e_CommonRoom_Cabinet_CU_PZ; } }
		
		public MM6.Locations.C05a_Bedroom_Chest_CU C05a_Bedroom_Chest_CU { get { return this["C05a_Bedroom_Chest_CU"] as MM6.Locations.C05a_Bedroom_Chest_CU; } }
		
		public MM6.Locations.C05b_Bedroom_Carpet_СU C05b_Bedroom_Carpet_СU { get { return this["C05b_Bedroom_Carpet_СU"] as MM6.Locations.C05b_Bedroom_Carpet_СU; } }
		
		public MM6.Locations.C05c_Bedroom_Window_CU C05c_Bedroom_Window_CU { get { return this["C05c_Bedroom_Window_CU"] as MM6.Locations.C05c_Bedroom_Window_CU; } }
		
		public MM6.Locations.D01_LondonStreet D01_LondonStreet { get { return this["D01_LondonStreet"] as MM6.Locations.D01_LondonStreet; } }
	}
}
