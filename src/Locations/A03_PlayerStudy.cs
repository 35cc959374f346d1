/*
 * Runs a study location in stages. The first visit plays a cut scene and a monologue, then starts
 * a hidden-object search for three sheets shown as silhouettes. When that search completes,
 * OnHOPageComplete swaps in a three-page search whose items sit in this location and in two
 * close-up locations; an HOSyncPlugin is given item names paired with those close-up types. Each
 * later page completion plays folio and portal animations and changes music. After the third page
 * the portal is enabled, and touching it plays the portal cut scene and changes location to
 * B01_Yard. Serialized flags keep the stage across saves.
 */
using System.Collections.Generic;
using Lime;
using ProtoBuf;
using Kumquat;
using Sugar;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Gameplay.LocationPlugins.HiddenObject;

namespace MM6.Locations
{
	[ProtoContract]
	public sealed class A03_PlayerStudy : Location
	{
		/// <summary>
		/// Recomputed every frame in Update: true while BookHitAni is before its "Hit" marker.
		/// </summary>
		[ProtoMember(101)]
		private bool frameBeforeBookHit = true;

		/// <summary>
		/// Set by the first page-complete callback, so later callbacks run the folio branch
		/// instead.
		/// </summary>
		[ProtoMember(102)]
		private bool isFoliosCollected;

		/// <summary>
		/// Set once the final page is done; Update then keeps PortalArea enabled until it is
		/// touched.
		/// </summary>
		[ProtoMember(103)]
		private bool isPortalEnabled;

		[ProtoMember(104)]
		private bool isPortalClicked;

		/// <summary>
		/// These strings are used both for the node lookups below and in TouchHandler attributes,
		/// so they must match node ids in the scene.
		/// </summary>
		public static class Ids
		{
			public const string Id = "A03_PlayerStudy";

			public const string GirlArea = "GirlArea";
			public const string PortalArea = "PortalArea";
			public const string MaryArea = "MaryArea";

			public const string Sheet01Area = "Sheet01Area";
			public const string Sheet02Area = "Sheet02Area";
			public const string Sheet03Area = "Sheet03Area";

			public const string Crown = "Crown";
			public const string HudsonRiverSchool = "HudsonRiverSchool";
			public const string Fan = "Fan";
			public const string Jamon = "Jamon";
			public const string Sombrero = "Sombrero";
			public const string BigBen = "BigBen";
			public const string Tomahawk = "Tomahawk";

			public const string ExitToMantel = "ExitToMantel";
			public const string ExitToTable = "ExitToTable";

			public const string GlobeOpenArea = "GlobeOpenArea";
			public const string GlobeCloseArea = "GlobeCloseArea";

			public const string Clover = "Clover";

			public const string ExitBack = "ExitBack";
		}

		protected override string GetPath()
		{
			return "Locations/Chapter_A/A03_PlayerStudy/A03_PlayerStudy.scene";
		}

		/// <summary>
		/// Each accessor looks up a node by id and casts it with as, giving null if the node is
		/// missing or of another type.
		/// </summary>
		Area GirlArea
		{
			get
			{
				return this[Ids.GirlArea] as Area;
			}
		}

		Area PortalArea
		{
			get
			{
				return this[Ids.PortalArea] as Area;
			}
		}

		Area MaryArea
		{
			get
			{
				return this[Ids.MaryArea] as Area;
			}
		}

		Item Sheet01Area
		{
			get
			{
				return this[Ids.Sheet01Area] as Item;
			}
		}

		Item Sheet02Area
		{
			get
			{
				return this[Ids.Sheet02Area] as Item;
			}
		}

		Item Sheet03Area
		{
			get
			{
				return this[Ids.Sheet03Area] as Item;
			}
		}

		Item Crown
		{
			get
			{
				return this[Ids.Crown] as Item;
			}
		}

		Item HudsonRiverSchool
		{
			get
			{
				return this[Ids.HudsonRiverSchool] as Item;
			}
		}

		Item Fan
		{
			get
			{
				return this[Ids.Fan] as Item;
			}
		}

		Item Jamon
		{
			get
			{
				return this[Ids.Jamon] as Item;
			}
		}

		Item Sombrero
		{
			get
			{
				return this[Ids.Sombrero] as Item;
			}
		}

		Item BigBen
		{
			get
			{
				return this[Ids.BigBen] as Item;
			}
		}

		Item Tomahawk
		{
			get
			{
				return this[Ids.Tomahawk] as Item;
			}
		}



		ExitArea ExitToMantel
		{
			get
			{
				return this[Ids.ExitToMantel] as ExitArea;
			}
		}

		ExitArea ExitToTable
		{
			get
			{
				return this[Ids.ExitToTable] as ExitArea;
			}
		}

		Area GlobeOpenArea
		{
			get
			{
				return this[Ids.GlobeOpenArea] as Area;
			}
		}

		Area GlobeCloseArea
		{
			get
			{
				return this[Ids.GlobeCloseArea] as Area;
			}
		}

		Item Clover
		{
			get
			{
				return this[Ids.Clover] as Item;
			}
		}

		ExitArea ExitBack
		{
			get
			{
				return this[Ids.ExitBack] as ExitArea;
			}
		}

		/// <summary>
		/// Sets up the first search with zero items per page and three silhouette sheets. Auto-exit
		/// is off so completion goes through OnHOPageComplete, and DelayStart holds it until
		/// OnFirstEnterTask calls Start after the intro.
		/// </summary>
		public override void Initialize()
		{
			base.Initialize();
			var hoSync = new HOSyncPlugin();
			hoSync.SyncItem<A03a_Study_Table_CU>("Stonehenge", "Stonehenge");
			hoSync.SyncItem<A03a_Study_Table_CU>("Apple", "Apple");
			hoSync.SyncItem<A03b_Study_Mantel_CU>("TwoDollars", "TwoDollars");
			hoSync.SyncItem<A03b_Study_Mantel_CU>("Guardsman", "Guardsman");
			hoSync.SyncItem<A03b_Study_Mantel_CU>("Caravel", "Caravel");
			AddPlugin(hoSync);
			var firstHOGPlugin = new HiddenObjectPlugin() { ItemsOnPageCount = 0 };
			firstHOGPlugin.SetSilhouetteItems(Sheet01Area, Sheet02Area, Sheet03Area);
			firstHOGPlugin.IsAutoExitOnCompletionEnabled = false;
			AddPlugin(firstHOGPlugin);
			firstHOGPlugin.SetMasterPages(new bool[] { false });
			firstHOGPlugin.DelayStart();
			// Areas for later stages stay off until their stage turns them on.
			Disable(PortalArea, MaryArea, GlobeCloseArea, ExitToMantel, ExitToTable);
			Disable(GlobeOpenArea);
			Disable(GirlArea);
		}

		protected override IEnumerator<object> OnFirstEnterTask()
		{
			// The list of stones disabled here is kept so that exactly those stones are restored
			// after the intro.
			var disabledStones = DisableAllStones();

			yield return base.OnFirstEnterTask();
			The.GameScreen.HUD.Hide();
			yield return ShowCutSceneTask(Frame.Play("Droop"), Frame.Markers["Skip"], true);

			Music = new LocationMusicData
			{
				TrackName = "PlayerStudy1st",
				IsLooped = true,
				IsExclusive = true
			};
			WantMusic(false);
			Frame["MaryAni"].Play("Page");
			yield return Frame["MeryAni"].Play("Advent");

			//Start NPC speach.
			Utils.StartLipSync(Frame["MaryAni"]["HeadAni"], "TheVillainIsEscaping");
			The.GameScreen.Monologue.AddCue("[99]The villain is escaping! He can use books to travel to the places they describe. Now he is seeking Washinton Irving by using Irving's biography! I can't see where he is now as some pages are missing. Find them all and we will know evil's destination.");
			yield return The.GameScreen.Monologue.RunCuesTask(Voiceover.A03_TheVillainIsEscaping);

			Frame["MaryAni"]["HeadAni"].Play("TalkToIdle");
			The.GameScreen.HUD.Show();
			EnableAllStones(disabledStones);
			Enable(GirlArea);
			Enable();

			// The search starts only after the monologue, and OnStateRefresh then applies the
			// current state.
			GetHOPlugin().Start();
			OnStateRefresh();
		}

		public override void OnEnter()
		{
			base.OnEnter();
			// Assigned on every entry; GetHOPlugin returns whichever plugin is current, including
			// the replacement added after the sheets.
			GetHOPlugin().PageComplete = OnHOPageComplete;
		}

		protected override void Update(float delta)
		{
			base.Update(delta);
			// Re-enabling every frame keeps the portal on even if it gets disabled elsewhere
			// before the touch.
			if (isPortalEnabled && !isPortalClicked)
			{
				PortalArea.Enabled = true;
			}
			var Widget = Frame["BookHitAni"];
			var marker = Widget.Markers.Find("Hit");
			frameBeforeBookHit = Widget.AnimationFrame < marker.Frame;
		}

		/// <summary>
		/// Exits back one location per frame until this location is current, so the page animations
		/// play here even if the page was finished in a close-up.
		/// </summary>
		IEnumerator<object> OnHOPageComplete()
		{
			while (The.Game.CurrentLocation != this)
			{
				The.Game.CurrentLocation.TryExitBack();
				yield return 0;
			}
			if (!isFoliosCollected)
			{
				isFoliosCollected = true;
				ReplaceHiddenObjectPlugin();
				The.GameScreen.HUD.Bar.ObjectsTab.UpdateOverHUD();
				Disable(GirlArea);
				StartHOG();
				yield break;
			}
			var hoPlugin = GetHOPlugin();
			var overHud = hoPlugin.OverHUD;
			var disabledStones = DisableAllStones();

			yield return 1.6f;
			// Folio index is 3 minus PageIndex: page 0 uses Folio03Ani, page 1 Folio02Ani, page 2
			// Folio01Ani.
			yield return overHud[string.Format("Folio{0:00}Ani", 3 - (hoPlugin.PageIndex))].Play("Turn");
			yield return WaitForClickTask(4f);
			yield return overHud[string.Format("Folio{0:00}Ani", 3 - (hoPlugin.PageIndex))].Play("Hide");

			yield return Frame["MeryAni"].Play("BookFly");
			Effects.Earthquake(0.5f, 3f);
			Frame["GreenWaveAni"].Play("Start");
			Frame["MeryAni"].Play("BookHit");
			// Page index plus one, two digits: PageIndex 0 gives "Portal01".
			var pageBookAniName = string.Format("Portal{0:00}", hoPlugin.PageIndex + 1);
			Frame["BG"]["MeryAni"]["PortalAdd"].Play(pageBookAniName);
			Frame["BG"]["MeryAni"]["HairRightAni"].Play(pageBookAniName);
			Frame["BG"]["MeryAni"]["HairLeftAni"].Play(pageBookAniName);
			// Music changes after the first and second pages; the third keeps the current track.
			if(hoPlugin.PageIndex == 0)
			{
				Music = new LocationMusicData
				{
					TrackName = "PlayerStudy2nd",
					IsLooped = true,
					IsExclusive = true
				};
				WantMusic(false);
				yield return Frame["BG"].Play("Portal");
			}
			else if (hoPlugin.PageIndex == 1)
			{
				Music = new LocationMusicData
				{
					TrackName = "PlayerStudy3rd",
					IsLooped = true,
					IsExclusive = true
				};
				WantMusic(false);
			}
			// Shifts each slot id down by four, the number of items per page: UniqueSlot04 becomes
			// UniqueSlot00, and UniqueSlot00 becomes "UniqueSlot-04". Going upward means a renamed
			// node always gets a lower id than the current i, so no node is found twice.
			for (int i = 0 ; i < 12 ; i++)
			{
				var node = hoPlugin.OverHUD.TryFind<Widget>(string.Format("UniqueSlot{0:00}", i));
				if (node != null)
				{
					node.Id = string.Format("UniqueSlot{0:00}", i - 4);
				}
			}
			EnableAllStones(disabledStones);
			// After the last page the search stops, Mary speaks, and the portal opens only once no
			// BBT is active.
			if (hoPlugin.PageIndex == 2)
			{
				hoPlugin.IsStarted = false;
				The.GameScreen.HUD.Hide();
				Utils.StartLipSync(Frame["MaryAni"]["HeadAni"], "WeKnowTheRightPlace");
				The.GameScreen.Monologue.AddCue("[100]We know the right place! Irving is at Sunnyside now. Please go there through this portal and discover my father's fate.");
				yield return The.GameScreen.Monologue.RunCuesTask(Voiceover.A03_WeKnowTheRightPlace);
				while (The.GameScreen.BBT.IsActive())
				{
					yield return 0;
				}
				The.GameScreen.HUD.Show();
				Enable(PortalArea);
				isPortalEnabled = true;
			}
		}

		/// <summary>
		/// Removes the sheet search and enables every Item in the frame, then turns the sheets back
		/// off and opens the globe. The new plugin uses FolioAni as its HUD, with four items per
		/// page. Pages 0 and 1 get explicit necessary items, some of which come from the two
		/// close-up locations. Crown is tied to GlobeOpenArea and the GlobeAni "Turn" animation.
		/// </summary>
		void ReplaceHiddenObjectPlugin()
		{
			RemovePlugin(GetHOPlugin());
			foreach (var item in Frame.Descendants<Item>())
			{
				item.Enabled = true;
			}
			Disable(Sheet01Area, Sheet02Area, Sheet03Area);
			Enable(GlobeOpenArea);

			var hoPlugin = new HiddenObjectPlugin();
			hoPlugin.OverrideHUD(Frame["FolioAni"]);
			hoPlugin.ItemsOnPageCount = 4;
			hoPlugin.IsAutoExitOnCompletionEnabled = false;
			hoPlugin.AddSlaveLocationId("A03a_Study_Table_CU");
			hoPlugin.AddSlaveLocationId("A03b_Study_Mantel_CU");
			AddPlugin(hoPlugin);
			hoPlugin.SetNecessaries(0, new List<Item>
			{
				BigBen,
				The.Game.Locations.A03a_Study_Table_CU["Stonehenge"] as Item,
				The.Game.Locations.A03b_Study_Mantel_CU["Guardsman"] as Item,
				Crown
			});
			hoPlugin.SetNecessaries(1, new List<Item>
			{
				Sombrero,
				Jamon,
				The.Game.Locations.A03b_Study_Mantel_CU["Caravel"] as Item,
				Fan,
			});
			hoPlugin.SetHidden(new MM6.Gameplay.LocationPlugins.HiddenObject.InteractiveAreaData(new List<Item>() { Crown }, GlobeOpenArea, "GlobeAni", "Turn"), null);
			hoPlugin.DelayStart();
			hoPlugin.SetMasterPages(new bool[] { false, false, false });
		}

		void StartHOG()
		{
			GetPlugin<HiddenObjectPlugin>().Start();
			Workflow.Add(ShowFoliosTask());
		}

		/// <summary>
		/// The three folios show in order, and the exits to the close-ups become usable only after
		/// all of them are visible.
		/// </summary>
		IEnumerator<object> ShowFoliosTask()
		{
			var disabledStones = DisableAllStones();

			var overHUD = GetHOPlugin().OverHUD;
			yield return overHUD["Folio01Ani"].Play("Show");
			yield return overHUD["Folio02Ani"].Play("Show");
			yield return overHUD["Folio03Ani"].Play("Show");
			EnableAllStones(disabledStones);
			Enable(ExitToMantel, ExitToTable);
		}

		IEnumerator<object> OpenPortalTask()
		{
			// The returned list is dropped, so the stones are not re-enabled here.
			DisableAllStones();
			yield return Frame.Play("PortalOpen");
			Enable(PortalArea);
		}

		[TouchHandler(Ids.PortalArea)]
		IEnumerator<object> GoToPortalTask(Area area)
		{
			// Set first so that Update stops re-enabling the area it is about to disable.
			isPortalClicked = true;
			Music = new LocationMusicData
			{
				TrackName = "PlayerStudyend",
				IsLooped = false,
				IsExclusive = false
			};
			WantMusic(true);
			Disable(area);
			DisableAllStones();
			The.GameScreen.HUD.Hide();

			bool isDroodSoundStarted = false;
			// Plays the book sounds once, the first frame the marker has been passed; the handler
			// is detached after the cut scene.
			UpdateHandler droodSoundHandler = delta =>
			{
				if (!isDroodSoundStarted && Frame.WereMarkerPassed(Frame.Markers.Find("StartDroodBookSoundsHere")))
				{
					isDroodSoundStarted = true;
					The.SoundManager.PlaySound("DroodBookSounds");
				}
			};
			Frame.Updated += droodSoundHandler;

			yield return ShowCutSceneTask(Frame.Play("PortalZoom"), Frame.Markers["SkipTeleport"], false);
			Frame.Updated -= droodSoundHandler;
			var movie = Frame["Movie2"] as Movie;
			// Waits for Movie2 to stop before switching location.
			while(!((MovieTexture)movie.Texture).Stopped)
			{
				yield return 0;
			}
			// Turns off this location's effect and forces a fade-in on B01_Yard. Pending tasks are
			// stopped before the change.
			Effects.ForcedEffect = VisualEffects.AnimationTypes.None;
			The.Game.Locations.B01_Yard.Effects.ForcedEffect = VisualEffects.AnimationTypes.FadeIn;
			Workflow.StopTasks();
			The.Game.ChangeLocation("B01_Yard");
		}

		[TouchHandler(Ids.GirlArea)]
		void GirlAreaTouch()
		{
			// Speaks only when no voiceover exists or the current one has stopped, so repeated
			// touches do not overlap lines.
			if (VoiceoverData.Current == null || VoiceoverData.Current.IsStopped)
			{
				Utils.StartLipSync(Frame["MaryAni"]["HeadAni"], "YouVeGotToFindTheseThreeMissingPages");
				Voiceover.A03_YouVeGotToFindTheseThree.Play();
				BBT("[527]You've got to find these three missing pages!");
			}
		}
	}
}
