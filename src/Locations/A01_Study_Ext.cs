/*
 * Runs the first outdoor scene of chapter A. An intro opens the mailbox, and a chain of touch
 * handlers leads from there through diary, note and envelope to the house door. Once the door
 * shuts, the yard, the raven on the roof and the study window open up, and the key can be fetched
 * through the window. Each handler disables its own area and enables the next, so only one step of
 * the chain can be touched at a time. The ProtoMember fields keep progress in saves, and OnEnter
 * replays animations from them and from the door and window close-ups; Update polls the inventory
 * for the key to unlock the clover and its tutorials.
 */
namespace MM6.Locations
{
    using MM6.Gameplay;
    using MM6.Gameplay.LocationPlugins;
    using MM6.Gameplay.TutorialHelpers;
    using MM6.Gameplay.GoalHelpers;
    using Kumquat;
	using Lime;
	using System.Linq;
	using System.Collections.Generic;
    using ProtoBuf;
    using MM6.Shell;
    using MM6.Shell.GameScreenHelpers;


    [ProtoContract]
    public sealed class A01_Study_Ext : Location
    {
        /// <summary>
        /// Scene object names, each looked up through the location indexer by the properties below,
        /// so every constant must match an object name in the .scene file.
        /// </summary>
        public static class Ids
        {
            public const string Id = "A01_Study_Ext";
            public const string HouseNumberArea = "HouseNumberArea";
            public const string RavenOnRoofArea = "RavenOnRoofArea";
            public const string BicycleArea = "BicycleArea";
            public const string RavenArea = "RavenArea";
            public const string ConvertArea = "ConvertArea";
            public const string NoteArea2 = "NoteArea2";
            public const string NoteArea = "NoteArea";
            public const string DiaryArea = "DiaryArea";
            public const string MailboxArea = "MailboxArea";
            public const string StudyWindowArea = "StudyWindowArea";
            public const string ExitToFoyer = "ExitToFoyer";
            public const string ExitToDoorCU = "ExitToDoorCU";
            public const string ExitToWindowCU = "ExitToWindowCU";
            public const string HouseDoorArea = "HouseDoorArea";
            public const string Raven = "Raven";
            public const string WritersHouseKey = "WritersHouseKey";
            public const string CatArea = "CatArea";
            public const string Clover = "Clover";
        }

        #region Override

        protected override string GetPath()
		{
			return "Locations/Chapter_A/A01_Study_Ext/A01_Study_Ext.scene";
		}

		#endregion

		#region Data

		#region Properties

		/// <summary>
		/// The `as` casts give null instead of throwing when an object with this name is missing or
		/// has a different type.
		/// </summary>
		Area HouseNumberArea { get { return this[A01_Study_Ext.Ids.HouseNumberArea] as Area; } }
        
		Area RavenOnRoofArea { get { return this[A01_Study_Ext.Ids.RavenOnRoofArea] as Area; } }

        Area BicycleArea { get { return this[A01_Study_Ext.Ids.BicycleArea] as Area; } }

		Area RavenArea { get { return this[A01_Study_Ext.Ids.RavenArea] as Area; } }
        
		Area ConvertArea { get { return this[A01_Study_Ext.Ids.ConvertArea] as Area; } }
        
		Area NoteArea2 { get { return this[A01_Study_Ext.Ids.NoteArea2] as Area; } }

        Area NoteArea { get { return this[A01_Study_Ext.Ids.NoteArea] as Area; } }

        Area DiaryArea { get { return this[A01_Study_Ext.Ids.DiaryArea] as Area; } }
        
        Area MailboxArea { get { return this[A01_Study_Ext.Ids.MailboxArea] as Area; } }

        Area StudyWindowArea { get { return this[A01_Study_Ext.Ids.StudyWindowArea] as Area; } }

        ExitArea ExitToFoyer { get { return this[A01_Study_Ext.Ids.ExitToFoyer] as ExitArea; } }

        ExitArea ExitToDoorCU { get { return this[A01_Study_Ext.Ids.ExitToDoorCU] as ExitArea; } }

        ExitArea ExitToWindowCU { get { return this[A01_Study_Ext.Ids.ExitToWindowCU] as ExitArea; } }

        Area HouseDoorArea { get { return this[A01_Study_Ext.Ids.HouseDoorArea] as Area; } }

        Tool Raven { get { return this[A01_Study_Ext.Ids.Raven] as Tool; } }

        Tool WritersHouseKey { get { return this[A01_Study_Ext.Ids.WritersHouseKey] as Tool; } }

		Area CatArea { get { return this[A01_Study_Ext.Ids.CatArea] as Area; } }

        Item Clover { get { return this[A01_Study_Ext.Ids.Clover] as Item; } }

        #endregion

        /// <summary>
        /// ProtoBuf tags identify each field in saved games, so renumbering or reusing a tag would
        /// load the wrong value from older saves. This field counts ConvertArea touches: 0 plays
        /// Rope, 1 plays Envelope, 2 opens the journal, and 3 ends the chain.
        /// </summary>
        [ProtoMember(101)]
        int envelopeAnimationIdx;
        /// <summary>
        /// Set by OnFirstEnterTask after the base intro has run; public, so it can be read outside
        /// this class.
        /// </summary>
        [ProtoMember(102)]
        public bool IsSteppedIn;
        [ProtoMember(103)]
        public bool IsRavenTaken;
        [ProtoMember(104)]
        bool isKeyCollected;
        [ProtoMember(105)]
        bool isCloverTutorialShown;
        [ProtoMember(106)]
        public bool IsJournalTaken;
        /// <summary>
        /// True from the door shutting in TryToEnterTask until RavenOnRoofAreaTouch takes the
        /// raven, so OnEnter can put the raven back on the roof when the player returns.
        /// </summary>
        [ProtoMember(107)]
        bool isRavenOnRoof;

        #endregion

        #region Override

        /// <summary>
        /// Every interactive area and the clover start disabled; OnFirstEnterTask opens only the
        /// mailbox, and the rest become reachable through the touch chain. Both name labels use
        /// ellipsis overflow so a long profile name is cut short.
        /// </summary>
        public override void Initialize()
        {
            base.Initialize();
            Frame["PlayerNameLabelA"].Text = The.Profile.Name;
            Frame["PlayerNameLabelB"].Text = The.Profile.Name;
            ((SimpleText)Frame["PlayerNameLabelA"]).OverflowMode = TextOverflowMode.Ellipsis;
            ((SimpleText)Frame["PlayerNameLabelB"]).OverflowMode = TextOverflowMode.Ellipsis;
            Frame["LocationIdentifier"].Visible = true;
            Disable(
                ExitToFoyer,
                ExitToDoorCU,
                HouseDoorArea,
                StudyWindowArea,
                BicycleArea,
				CatArea,
				HouseNumberArea,
				ExitToWindowCU,
				MailboxArea,
				DiaryArea,
				NoteArea,
                NoteArea2,
                ConvertArea,
				RavenArea,
                RavenOnRoofArea,
                Clover
            );
        }

        public override void OnEnter()
        {
            // The player's name is put into the localized identifier text on entry, before
            // base.OnEnter runs.
            Frame["LocationIdentifier"]["Text"].Text =
                Frame["LocationIdentifier"]["Text"].Text.Localize().Replace("%PlayerName%", The.Profile.Name);
            base.OnEnter();
            // When CheckFlagOnce reports the door close-up's DoorOpened flag, the door is shown
            // open and the exit into the foyer is unlocked.
            if (CheckFlagOnce(The.Game.Locations.A01b_StudyExt_Door_CU, "DoorOpened"))
            {
                Frame["DoorAni"].Play("Opened");
                Enable(ExitToFoyer);
            }
            // The same kind of check, keyed GotSeed, against completion of the window close-up's
            // CloseupPlugin.
            if (CheckFlagOnce("GotSeed", The.Game.Locations.A01a_StudyExt_Window_CU.GetPlugin<CloseupPlugin>().IsComplete))
            {
                // NOTE Start UseSeed tutorial
                Workflow.Add(ShowUseSeedTutorialTask());
            }
            // Before the door shuts neither animation plays. After that, Sit plays until
            // RavenOnRoofAreaTouch clears isRavenOnRoof and sets IsRavenTaken, and from then on
            // RavenStop plays. Until the raven is taken, the HUD raven is hidden on each entry.
            if (isRavenOnRoof)
                Frame["RavenOnRoofAni"].Play("Sit");
            if (IsRavenTaken)
                Frame["RavenOnRoofAni"].Play("RavenStop");
            else
                Workflow.Add(HideRavenTask()); // Hide raven after fly animation 
        }

        protected override void Update(float delta)
        {
            base.Update(delta);
            // Polled every frame. On the first frame the key's name is in the inventory's tool
            // names, the clover is enabled and the hint tutorial runs; isKeyCollected keeps this
            // from happening twice.
            if (!isKeyCollected && The.Game.Inventory.ToolNames.Contains(A01_Study_Ext.Ids.WritersHouseKey))
            {
                isKeyCollected = true;
                Enable(Clover);
                The.Game.Tutorial.Run(this, TutorialType.Hint);
            }
            // The clover tutorial waits until no tutorial is running, so it comes after the hint
            // tutorial rather than over it. It runs once at most and never if the clover is
            // already taken.
            if (isKeyCollected)
                if (!Clover.IsTaken && !isCloverTutorialShown && The.Game.Tutorial.CurrentTutorial == null)
                {
                    isCloverTutorialShown = true;
                    The.Game.Tutorial.Run(this, TutorialType.Clover);
                }
        }
        #region Tasks

        /// <summary>
        /// Queued from OnEnter, it waits for WaitForShowTask before running the UseItem tutorial.
        /// </summary>
        IEnumerator<object> ShowUseSeedTutorialTask()
        {
            yield return WaitForShowTask();
            The.Game.Tutorial.Run(this, TutorialType.UseItem);
        }

        /// <summary>
        /// Added to the Workflow from OnEnter instead of hiding the HUD raven in place, and it
        /// yields once before the hide.
        /// </summary>
        IEnumerator<object> HideRavenTask()
        {
            yield return 0;
            The.GameScreen.HUD.HideRaven();
        }

		/// <summary>
		/// First visit only: after the base intro it hides the HUD raven and the journal control
		/// and plays the identifier's Start animation. Only when WouldYouLikeHelpTask finishes does
		/// the mailbox become touchable, which starts the chain.
		/// </summary>
		protected override IEnumerator<object> OnFirstEnterTask()
        {
            Frame["LocationIdentifier"].Visible = true;
            yield return base.OnFirstEnterTask();
            IsSteppedIn = true;
            The.GameScreen.HUD.HideRaven();
            The.GameScreen.HUD.JournalControl.Hide();
            yield return Frame["LocationIdentifier"].Play("Start");
			yield return The.Game.Tutorial.WouldYouLikeHelpTask();
            Enable(MailboxArea);
            The.Game.Tutorial.Run(this, TutorialType.InteractWithObjects);
		}

		#endregion

		#region Touch

		[TouchHandler(A01_Study_Ext.Ids.BicycleArea)]
		void BicycleAreaTouch()
		{
            // Has no state and leaves the area enabled, so the bell can be rung any number of
            // times.
            The.SoundManager.PlaySound("BicycleBell", false);
        }

        [TouchHandler(A01_Study_Ext.Ids.StudyWindowArea)]
        IEnumerator<object> StudyWindowAreaTouch(Area area)
        {
            Disable(area);
            Frame["CurtainAni"].Play("Raven");
            yield return The.GameScreen.FlyRavenTo(area);
			// The clover is switched off once the raven reaches the window, and the key is taken
			// through BehaviourPlugin. When the key's name appears in the inventory's tool names,
			// Update turns the clover back on with the hint tutorial.
			Disable(Clover);
            var bp = this.GetPlugin<BehaviourPlugin>();
            bp.TakeTool(WritersHouseKey);
            yield return The.GameScreen.FlyRavenDownToHUD();
        }

        [TouchHandler(A01_Study_Ext.Ids.HouseNumberArea)]
        void HouseNumberAreaTouch()
        {
			BBT("[91]It's my house.");
        }

        [TouchHandler(A01_Study_Ext.Ids.RavenArea)]
        IEnumerator<object> RavenAreaTouchTask()
        {
            Disable(RavenArea);
			yield return Frame["RavenAni"].Play("Hide");
            yield return The.GameScreen.FlyRavenDownToHUD();
            Enable(MailboxArea);
        }

        [TouchHandler(A01_Study_Ext.Ids.MailboxArea)]
        IEnumerator<object> TouchMailboxTask(Area area)
        {
            // Mailbox, diary and the two note areas form a strict sequence. Each step disables
            // itself before its animation and enables the next only after the animation ends, so
            // extra taps cannot run a step twice.
            Disable(area);
            yield return Frame["MailboxAni"].Play("Open");
            Enable(DiaryArea);
			BBT("[92]Here is my new journal. I ordered it two weeks ago.");
		}

        [TouchHandler(A01_Study_Ext.Ids.DiaryArea)]
        IEnumerator<object> TouchDiaryAreaTask(Area area)
        {
            Disable(area);
			yield return Frame["MailboxAni"].Play("Diary");
			Enable(NoteArea);
			BBT("[93]There is something else...");
		}

        [TouchHandler(A01_Study_Ext.Ids.NoteArea)]
        IEnumerator<object> TouchNoteAreaTask(Area area)
        {
            Disable(area);
            yield return Frame["NoteAni"].Play("Show");
            Enable(NoteArea2);
        }

        [TouchHandler(A01_Study_Ext.Ids.NoteArea2)]
        IEnumerator<object> TouchNoteArea2Task(Area area)
        {
            Disable(area);
            yield return Frame["NoteAni"].Play("Hide");
            Enable(ConvertArea);
        }

        [TouchHandler(A01_Study_Ext.Ids.ConvertArea)]
        IEnumerator<object> TouchConvertAreaTask(Area area)
        {
            // The area is disabled during each animation and re-enabled for the first two touches,
            // so three touches are needed. Touch one: index 0 plays Rope, becomes 1, and 1 < 3
            // re-enables. Touch three: index 2 opens the journal and becomes 3, so the zoom plays
            // and the house door opens.
            Disable(area);
            switch (envelopeAnimationIdx)
            {
                case 0:
                    yield return Frame["MailboxAni"].Play("Rope");
                    break;
                case 1:
                    yield return Frame["MailboxAni"].Play("Envelope");
                    break;
                case 2:
                    // The journal counts as taken as soon as the dialog is created, before it is
                    // closed.
                    IsJournalTaken = true;
                    Frame["MailboxAni"].Play("DiaryOpen");
					Journal dialog = new Journal
                    (
                        new string[] {"@EntryA01_StrangeDelivery", "@EntryA01_CharlesWho"}
                    );
                    // Holds the coroutine until the dialog is closed and no map is open, so the
                    // HUD journal control reappears only after both.
                    while (!dialog.IsClosed || Map.IsMapOpened)
                    {
                        yield return 0;
                    }
                    The.GameScreen.HUD.JournalControl.Show();
                    break;
            }
            envelopeAnimationIdx++;
            if (envelopeAnimationIdx < 3)
                Enable(area);
            else
            {
                yield return Frame.Play("Zoom");
                Enable(HouseDoorArea);
                The.Game.Tutorial.Run(this, TutorialType.ClickToEnterMansion);
            }
        }

        [TouchHandler(A01_Study_Ext.Ids.HouseDoorArea)]
        IEnumerator<object> TryToEnterTask()
        {
            // Turned off through Enabled instead of Disable, and nothing here turns it back on, so
            // the door can be tried only once.
            HouseDoorArea.Enabled = false;
            yield return Frame.Play("Shut");
			Say(Voiceover.A01_Player_TheWindBlewTheDoor, "[94]The wind blew the door shut and the key is in the study on the second floor!");
			// Set before the Arrive animation, so the raven shows as sitting if the location is
			// entered again.
			isRavenOnRoof = true;
            yield return Frame["RavenOnRoofAni"].Play("Arrive");
            // Opens the yard after the raven lands; Clover is enabled here, after Initialize
            // disabled it.
            Enable(
                ExitToDoorCU,
                StudyWindowArea,
                BicycleArea,
                CatArea,
                HouseNumberArea,
                ExitToWindowCU,
                RavenOnRoofArea,
				Clover
			);
			// Each wait lets the current message or tutorial finish, so the new goal, NewGoal and
			// GetCloserLook come one after another.
			while (The.GameScreen.BBT.IsActive())
			{
				yield return 0;
			}
			while (The.Game.Tutorial.CurrentTutorial != null)
			{
				yield return 0;
			}
            The.Game.Goals.Set(Goal.ReturnToMyHouse);
            // NewGoal runs only when the profile has objectives on; if it doesn't, the next wait
            // ends straight away unless another tutorial is running.
            if (The.Profile.DifficultySettings.IsObjectivesOn)
                The.Game.Tutorial.Run(this, TutorialType.NewGoal);

            while (The.Game.Tutorial.CurrentTutorial != null)
            {
                yield return 0;
            }
            The.Game.Tutorial.Run(this, TutorialType.GetCloserLook);
        }

        [TouchHandler(A01_Study_Ext.Ids.CatArea)]
        IEnumerator<object> CatMeowTask()
        {
            // Off during the animation and back on afterwards, so taps during the meow are ignored
            // but the cat can be touched again.
            CatArea.Enabled = false;
            yield return Frame["CatAni"].Play("Start");
            CatArea.Enabled = true;
        }

        [TouchHandler(A01_Study_Ext.Ids.RavenOnRoofArea)]
        IEnumerator<object> RavenOnRoofAreaTouch(Area area)
        {
            Disable(area);
            isRavenOnRoof = false;
            IsRavenTaken = true;
            // DisableAllStones returns what EnableAllStones needs, so the pair wraps the raven's
            // animation and flight.
            var stones = DisableAllStones();
            yield return Frame["RavenOnRoofAni"].Play("Raven");
            yield return The.GameScreen.FlyRavenDownToHUD();
            Say(Voiceover.A01_Player_MyDearPetIsBack, "[95]My dear pet is back! I'm sure my raven will help me soon.");
            EnableAllStones(stones);
            The.Game.Tutorial.Run(this, TutorialType.Raven);
        }

		#endregion

		#endregion
		protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
            // Lines shown when a wrong tool is used on the roof raven and on the study window.
            RavenOnRoofArea.WrongToolUseBBTText = "[26]Here you are. Want some treat?";
            StudyWindowArea.WrongToolUseBBTText = "[27]How can I get the key? If only I can fly...";
        }

        protected override void InitDefaultMusic()
        {
            // Ingame1 plays once, not looped, as the exclusive track.
            Music = new LocationMusicData
            {
                TrackName = "Ingame1",
                IsLooped = false,
                IsExclusive = true
            };
        }
    }
}
