/*
 * Runs the foyer hub. On the first visit a skippable cutscene completes the goal of returning home
 * and sets the goal of getting into the study. Each later entry checks the table close-up, Mary's
 * location, the door puzzle, the ladder close-up and the player's study, and plays one-time
 * changes for whatever has happened there. Exits to the study, the raven room and the ladder start
 * locked and open as those places are finished. The wrench animation is linked to the table
 * close-up's Wrench item through an HOSyncPlugin.
 */
using System.Collections.Generic;
using MM6.Gameplay.GoalHelpers;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using MM6.Shell.GameScreenHelpers;
using Lime;
using ProtoBuf;

namespace MM6.Locations
{
    [ProtoContract]
    public sealed class A02_Foyer : Location
    {
        public static class Ids
        {
            public const string Id = "A02_Foyer";
            public const string MaryArea = "MaryArea";
            public const string ExitToStudy = "ExitToStudy";
            public const string ExitToRavenRoom = "ExitToRavenRoom";
            public const string ExitToDoorCU = "ExitToDoorCU";
            public const string ExitToTableCU = "ExitToTableCU";
            public const string ExitToLadderCU = "ExitToLadderCU";
            public const string PullGarretArea = "PullGarretArea";
            public const string ExitBack = "ExitBack";
            public const string Flower = "Flower";
            public const string Clover = "Clover";
        }


        #region Data

        #region Properties

        Area MaryArea { get { return this[A02_Foyer.Ids.MaryArea] as Area; } }

		ExitArea ExitToStudy { get { return this[A02_Foyer.Ids.ExitToStudy] as ExitArea; } }
        
		ExitArea ExitToRavenRoom { get { return this[A02_Foyer.Ids.ExitToRavenRoom] as ExitArea; } }
       
	    ExitArea ExitToDoorCU { get { return this[A02_Foyer.Ids.ExitToDoorCU] as ExitArea; } }
       
		ExitArea ExitToTableCU { get { return this[A02_Foyer.Ids.ExitToTableCU] as ExitArea; } }
        
		ExitArea ExitToLadderCU { get { return this[A02_Foyer.Ids.ExitToLadderCU] as ExitArea; } }
        
		Area PullGarretArea { get { return this[A02_Foyer.Ids.PullGarretArea] as Area; } }

		ExitArea ExitBack { get { return this[A02_Foyer.Ids.ExitBack] as ExitArea; } }

		Tool Flower { get { return this[A02_Foyer.Ids.Flower] as Tool; } }

        Item Clover { get { return this[A02_Foyer.Ids.Clover] as Item; } }

		#endregion
		
		#endregion

		#region Override

		protected override string GetPath()
		{
			return "Locations/Chapter_A/A02_Foyer/A02_Foyer.scene";
		}

        public override void Initialize()
        {
            base.Initialize();
            // Links this scene's WrenchAni to the Wrench item of the table close-up, so the two
            // scenes stay in step.
            var hoSyncPlugin = new HOSyncPlugin();
            hoSyncPlugin.SyncItem<A02a_Foyer_Table_CU>("WrenchAni", A02a_Foyer_Table_CU.Ids.Wrench);
            AddPlugin(hoSyncPlugin);

            Disable(
                ExitToRavenRoom, 
                ExitToStudy, 
                MaryArea, 
                ExitToLadderCU
            );
        }

        /// <summary>
        /// HUD and stones are locked while the Drood cutscene plays, with the Skip marker passed to
        /// ShowCutSceneTask. The goal set outside the study is completed only after the cutscene.
        /// </summary>
        protected override IEnumerator<object> OnFirstEnterTask()
        {
            yield return base.OnFirstEnterTask();
            The.GameScreen.HUD.Hide();
            var lockedStoned = DisableAllStones();
            yield return ShowCutSceneTask(Frame.Play("Drood"), Frame.Markers["Skip"]);
            EnableAllStones(lockedStoned);
            The.GameScreen.HUD.Show();
			The.Game.Goals.SetCompleted(Goal.ReturnToMyHouse);
            Say(Voiceover.A02_Player_WhoIsThisManInAMask, "[97]Who is this man in a mask and what is he doing in my home?");
            // The next goal is set only after WaitForClickTask(3.0f) returns, so the spoken line
            // comes first.
            yield return WaitForClickTask(3.0f);
            The.Game.Goals.Set(Goal.GetAccessToStudy);
        }

        public override void OnEnter()
        {
            base.OnEnter();
            // Opening the book in the table close-up makes Mary appear. The table exit stays
            // disabled until MaryDisappearTask, run after the flower is taken in Mary's location,
            // enables it again.
            bool mystery = CheckFlagOnce(The.Game.Locations.A02a_Foyer_Table_CU, A02a_Foyer_Table_CU.FlagBookOpened);
            if (mystery)
            {
                Disable(ExitToTableCU);
                Workflow.Add(MaryAppearTask());
            }
            if (CheckFlagOnce("IsFlowerTaken", The.Game.Locations.MaryDickens.IsFlowerTaken))
            {
                Workflow.Add(MaryDisappearTask());
            }
            // Removing the chains in the door puzzle clears the green light, and finishing the
            // puzzle opens the study door; each change has its own flag key.
            if (CheckFlagOnce("RemoveGreenFog", The.Game.Locations.A02d_Foyer_Door_PZ.IsChainsRemoved))
            {
                Workflow.Add(RemoveGreenFogTask());
            }
            if (CheckFlagOnce("OpenDoor", The.Game.Locations.A02d_Foyer_Door_PZ.IsComplete))
            {
                Workflow.Add(OpenStudyDoorTask());
            }
            if (CheckFlagOnce("LadderFixed", The.Game.Locations.A02c_Foyer_Ladder_CU.IsComplete))
            {
                Workflow.Add(OpenGarretTask());
            }
            // Checked on every entry, not through CheckFlagOnce, so the study exit is enabled
            // whenever the study's GetHOPlugin reports IsComplete.
            if (The.Game.Locations.A03_PlayerStudy.GetHOPlugin().IsComplete)
                Enable(ExitToStudy);

            CheckFlagOnce("WrenchTaken", The.Game.Locations.A02a_Foyer_Table_CU.IsWrenchTaken);
		}

        IEnumerator<object> ShowGoToLadderTutorialTask()
        {
            yield return WaitForShowTask();
        }

        IEnumerator<object> OpenGarretTask()
        {
            // A 1.0f pause before the garret opens; ExitToRavenRoom is enabled only after the
            // animation ends.
            yield return 1.0f;
            yield return Frame["GarretAni"].Play("Open");
            Enable(ExitToRavenRoom);
        }

		IEnumerator<object> RemoveGreenFogTask()
        {
            yield return Frame["EvilLightAni"].Play("Good");
        }

		IEnumerator<object> OpenStudyDoorTask()
        {
            // The door close-up exit is closed before the study door opens.
            Disable(ExitToDoorCU);
			yield return Frame["StudyDoorAni"].Play("Start");
			The.Game.Goals.SetCompleted(Goal.GetAccessToStudy);
			Enable(ExitToStudy);
        }

        IEnumerator<object> MaryDisappearTask()
        {
            yield return Frame["BookAni"].Play("Hide");
			Say(Voiceover.A02_Player_ThankYouSweetChild, "[98]Thank you, sweet child. I appreciate your help.");			Enable(ExitToTableCU);
		}

        IEnumerator<object> MaryAppearTask()
        {
            // HUD and stones are locked during the Mary animation and restored before MaryArea
            // becomes touchable and the CharTalk tutorial runs.
            var lockedStoned = DisableAllStones();
            The.GameScreen.HUD.Hide();
            yield return Frame.Play("Mary");
            The.GameScreen.HUD.Show();
            EnableAllStones(lockedStoned);
            Enable(MaryArea);
            The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.CharTalk);
        }

		#endregion

		#region Touch

		[TouchHandler(A02_Foyer.Ids.MaryArea)]
        void MaryAreaTouch()
        {
            // Silences the short crying sound on the Mary widget, then moves to her location.
            Disable(MaryArea);
            var audio = ((Widget)Frame["Mary_Dickens"]).Find<Audio>("GirlCryingShort1");
            audio.Volume = 0;
            The.Game.ChangeLocation(The.Game.Locations.MaryDickens.Id);
        }

        [TouchHandler(A02_Foyer.Ids.PullGarretArea)]
        IEnumerator<object> GarretAreaTouch(Area area)
        {
            // Pulling the garret once unlocks the ladder close-up; the raven room opens only after
            // the ladder is fixed, through OpenGarretTask.
            Disable(area);
            yield return Frame["GarretAni"].Play("Start");
            Enable(ExitToLadderCU);
        }

        #endregion

        protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
        }
        protected override void InitDefaultMusic()
        {
            // EvilTrackLight plays once, not looped and not exclusive.
            Music = new LocationMusicData
            {
                TrackName = "EvilTrackLight",
                IsLooped = false,
                IsExclusive = false
            };
        }
    }
}
