/*
 * Drives the foyer ladder close-up, where the ladder takes two tool touches to fix and the
 * close-up completes on the second. The touch handler reads and bumps fixesCount. That counter is
 * serialized along with IsComplete, so a reload between touches resumes at the second animation.
 * Entering the location queues a tutorial coroutine that waits for the scene to show and runs the
 * tutorial only if a Wrench is among the inventory tools.
 */
namespace MM6.Locations
{
    using System.Collections.Generic;
    using Kumquat;
    using MM6.Gameplay;
    using MM6.Gameplay.LocationPlugins;
    using ProtoBuf;

    [ProtoContract]
    public sealed class A02c_Foyer_Ladder_CU : Gameplay.Location
    {
        #region Stateful
        /// <summary>
        /// Set to true only by the second ladder touch in this class.
        /// </summary>
        [ProtoMember(101)]
        public bool IsComplete;

        /// <summary>
        /// 0 before the first touch and 1 after it; the second touch reads it but does not bump it
        /// again.
        /// </summary>
        [ProtoMember(102)]
        private int fixesCount;
        #endregion //Stateful

        protected override string GetPath()
        {
            return @"Locations/Chapter_A/A02c_Foyer_Ladder_CU/A02c_Foyer_Ladder_CU.scene";
        }

        // <Area> declarations
        #region Nodes
        private Area FixLadderArea { get { return this["FixLadderArea"] as Area; } }
        private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
        private Area CU { get { return this["CU"] as Area; } }
        private ExitArea Exit { get { return this["Exit"] as ExitArea; } }
        #endregion

        public override void Initialize()
        {
            base.Initialize();

            AddPlugin(new CloseupPlugin());
        }

        public override void OnEnter()
        {
            base.OnEnter();

            Workflow.Add(WrenchTutorialTask());
        }

        private IEnumerator<object> WrenchTutorialTask()
        {
            yield return WaitForShowTask();

            yield return 0.5f;

            // Checked after the wait, so a Wrench gained during the pause still counts.
            if (The.Game.Inventory.ToolNames.Contains("Wrench"))
            {
                The.Game.Tutorial.Run(this, Gameplay.TutorialHelpers.TutorialType.UseItemCU05);
            }
        }

        [TouchHandler("FixLadderArea")]
        private IEnumerator<object> FixLadderAreaTouch(Area area, Tool tool)
        {
            // Disabled first so no new touch starts while an animation plays; the first branch
            // re-enables it, the second leaves it off.
            Disable(area);

            if (fixesCount == 0)
            {
                yield return Frame["FirstGroup"].Play("Start");
                fixesCount++;

                if (The.Game.Cursor.Tool != null)
                {
                    // Called only when the cursor already holds a tool, before the touched tool is
                    // put on it.
                    GetPlugin<BehaviourPlugin>().DropTool();
                }

                The.Game.Cursor.Tool = tool;
                Enable(area);
            }
            else
            {
                yield return Frame["SecondGroup"].Play("Start");
                IsComplete = true;
                GetPlugin<CloseupPlugin>().Complete();
            }
        }

        protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
            // Text shown when a wrong tool is used on the ladder area.
            FixLadderArea.WrongToolUseBBTText = "[29]The old stairs to attic got broke again.";
        }
        
        public static class Ids
        {
            public const string Id = "A02c_Foyer_Ladder_CU";
            public const string FixLadderArea = "FixLadderArea";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }
    }
}
