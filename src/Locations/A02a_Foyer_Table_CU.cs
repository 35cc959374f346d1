/*
 * Handles the foyer table close-up. Touching the book sets the shared BookOpened flag, reveals the
 * wrench and enables a close area that leads back out. The CloseupPlugin needs both Wrench and
 * Matches to count the close-up complete. IsWrenchTaken is set by polling the inventory and is
 * read by the foyer.
 */
using MM6.Gameplay.LocationPlugins;
namespace MM6.Locations
{
    using Kumquat;
    using MM6.Gameplay;
    using System.Collections.Generic;
    using Lime;
    using ProtoBuf;

    [ProtoContract]
    public sealed class A02a_Foyer_Table_CU : Location
    {
        /// <summary>
        /// Static and shared with A02_Foyer, which checks this flag on this location to make Mary
        /// appear.
        /// </summary>
        public static string FlagBookOpened = "BookOpened";

        public static class Ids
        {
            public const string Id = "A02a_Foyer_Table_CU";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string MassCloseArea = "MassCloseArea";
            public const string BookArea = "BookArea";
            public const string Wrench = "Wrench";
            public const string Matches = "Matches";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }


        #region Data

        #region Properties

        Area CloseButtonArea { get { return this[A02a_Foyer_Table_CU.Ids.CloseButtonArea] as Area; } }

		Area MassCloseArea { get { return this[A02a_Foyer_Table_CU.Ids.MassCloseArea] as Area; } }

		Area BookArea { get { return this[A02a_Foyer_Table_CU.Ids.BookArea] as Area; } }
        
		Tool Wrench { get { return this[A02a_Foyer_Table_CU.Ids.Wrench] as Tool; } }
        
		Tool Matches { get { return this[A02a_Foyer_Table_CU.Ids.Matches] as Tool; } }
        
        Area CU { get { return this[A02a_Foyer_Table_CU.Ids.CU] as Area; } }
        
		ExitArea Exit { get { return this[A02a_Foyer_Table_CU.Ids.Exit] as ExitArea; } }

        #endregion

        /// <summary>
        /// Saved under ProtoBuf tag 101. It becomes true on the first frame the inventory's tool
        /// names include the wrench, and nothing here sets it back.
        /// </summary>
        [ProtoMember(101)]
        public bool IsWrenchTaken;
        
		#endregion

		#region Override

		protected override string GetPath()
		{
			return "Locations/Chapter_A/A02a_Foyer_Table_CU/A02a_Foyer_Table_CU.scene";
		}

        public override void Initialize()
        {
            base.Initialize();
            var cp = new CloseupPlugin();
            cp.AddCompletionRequirements(new[] { A02a_Foyer_Table_CU.Ids.Wrench, A02a_Foyer_Table_CU.Ids.Matches });
            this.AddPlugin(cp);
            // The wrench stays out of reach until the book is opened.
            Disable(MassCloseArea);
            Disable(Wrench);
        }

        protected override IEnumerator<object> OnFirstEnterTask()
        {
            yield return base.OnFirstEnterTask();
        }

		public override void OnEnter()
		{
			base.OnEnter();
			// On a return after the book was opened, the close area stays off and the book
			// animation is hidden.
			if (IsFlagSet(A02a_Foyer_Table_CU.FlagBookOpened))
			{
				Disable(MassCloseArea);
				Frame["BookAni"].Visible = false;
			}
        }

        protected override void Update(float delta)
        {
            base.Update(delta);
            if (!IsWrenchTaken && The.Game.Inventory.ToolNames.Contains(A02a_Foyer_Table_CU.Ids.Wrench))
			{
				IsWrenchTaken = true;
			}
		}

        IEnumerator<object> ShowTakeWrenchTutorial()
        {
            yield return WaitForShowTask();
			yield return 1.0f;
			The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.UseItemCU02);
        }

		#endregion

		#region Touch

		[TouchHandler(A02a_Foyer_Table_CU.Ids.BookArea)]
        IEnumerator<object> TouchBookAreaTask()
        {
            Disable(BookArea);
            // The flag is set before the animation, so it is on record while the stones are locked
            // for the opening.
            SetFlag(A02a_Foyer_Table_CU.FlagBookOpened);
            var stones = DisableAllStones();
            yield return Frame["BookAni"].Play("Open");
            EnableAllStones(stones);
            Enable(MassCloseArea);
            Enable(Wrench);
        }

        [TouchHandler(A02a_Foyer_Table_CU.Ids.MassCloseArea)]
        void TouchMassCloseArea()
        {
            // Touching the close area leaves through the Exit area.
            The.Game.ChangeLocation(Exit);
        }
        
        #endregion
    }
}
