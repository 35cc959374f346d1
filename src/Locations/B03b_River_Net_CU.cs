/*
 * Runs the river net close-up, where the two pegs holding a net are dug out with a tool before the
 * net can be taken. Each peg handler disables its area, sets its flag and picks a net animation by
 * whether the other peg area is still enabled. The second peg removed calls FreeDuck, which swaps
 * the stuck-duck area for the take-net area. Taking the net hands the Net tool to the player, and
 * Net is registered as the close-up plugin's completion requirement.
 */
namespace MM6.Locations
{
    using System.Collections.Generic;
    using Gameplay;
    using Gameplay.LocationPlugins;
    using Kumquat;
    using Lime;
    using ProtoBuf;

    [ProtoContract]
    public sealed class B03b_River_Net_CU : Location
    {
        public static class Ids
        {
            public const string Id = "B03b_River_Net_CU";
            public const string Net = "Net";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string TakeNetArea = "TakeNetArea";
            public const string TakePeg05Area = "TakePeg05Area";
            public const string TakePeg06Area = "TakePeg06Area";
            public const string StuckDuckBBTArea = "StuckDuckBBTArea";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }

        /// <summary>
        /// Set by the TakePeg05Area handler and saved with the location through its protobuf member
        /// number.
        /// </summary>
        [ProtoMember(101)]
        public bool IsLeftPegTaken;

        /// <summary>
        /// Set by the TakePeg06Area handler, not the peg 05 one.
        /// </summary>
        [ProtoMember(102)]
        public bool IsRightPegTaken;

        [ProtoMember(103)]
        public bool IsNetTaken;

        protected override string GetPath()
        {
            return "Locations/Chapter_B/B03b_River_Net_CU/B03b_River_Net_CU.scene";
        }

        private Tool Net { get { return this[Ids.Net] as Tool; } }
        private Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Area; } }
        private Area TakeNetArea { get { return this[Ids.TakeNetArea] as Area; } }
        private Area TakePeg05Area { get { return this[Ids.TakePeg05Area] as Area; } }
        private Area TakePeg06Area { get { return this[Ids.TakePeg06Area] as Area; } }
        private Area StuckDuckBBTArea { get { return this[Ids.StuckDuckBBTArea] as Area; } }
        private Area CU { get { return this[Ids.CU] as Area; } }
        private ExitArea Exit { get { return this[Ids.Exit] as ExitArea; } }

        public override void Initialize()
        {
            base.Initialize();
            var closeupPlugin = new CloseupPlugin();
            closeupPlugin.AddCompletionRequirements(Ids.Net);
            AddPlugin(closeupPlugin);
            // The Net tool stays disabled until TakeNetAreaTouch shows it, and TakeNetArea stays
            // disabled until FreeDuck enables it.
            Disable(Net, TakeNetArea);
        }

        /// <summary>
        /// Called only once both peg areas are disabled, so the net becomes reachable and the duck
        /// hint area goes away.
        /// </summary>
        private void FreeDuck()
        {
            Disable(StuckDuckBBTArea);
            Enable(TakeNetArea);
        }

        [TouchHandler(Ids.TakePeg05Area)]
        private IEnumerator<object> TakePeg05AreaTouch(Area area, Tool tool)
        {
            Disable(area);
            yield return Frame["Peg05Ani"].Play("Start");
            Frame["Peg05Ani"].Play("Continue");
            IsRightPegTaken = true;
            // If the other peg's area is still enabled, this is the first peg. For example, peg 05
            // first plays RightLeft01, while peg 05 after peg 06 plays LeftRight02.
            yield return Frame["NetAni"].Play(TakePeg06Area.Enabled ? "RightLeft01" : "LeftRight02");
            if (!TakePeg06Area.Enabled)
            {
                FreeDuck();
            }
            else
            {
                // The touching tool goes back to the cursor so the second peg can be dug out, and
                // any tool already held is dropped first to free the cursor.
                if (The.Game.Cursor.Tool != null)
                    GetPlugin<BehaviourPlugin>().DropTool();
                The.Game.Cursor.Tool = tool;
            }
        }

        [TouchHandler(Ids.TakePeg06Area)]
        private IEnumerator<object> TakePeg06AreaTouch(Area area, Tool tool)
        {
            Disable(area);
            yield return Frame["Peg06Ani"].Play("Start");
            Frame["Peg06Ani"].Play("Continue");
            IsLeftPegTaken = true;
            // Mirrors the peg 05 logic: LeftRight01 plays while peg 05 remains, and RightLeft02
            // plays when it was already taken.
            yield return Frame["NetAni"].Play(TakePeg05Area.Enabled ? "LeftRight01" : "RightLeft02");
            if (!TakePeg05Area.Enabled)
            {
                FreeDuck();
            }
            else
            {
                if (The.Game.Cursor.Tool != null)
                    GetPlugin<BehaviourPlugin>().DropTool();
                The.Game.Cursor.Tool = tool;
            }
        }

        [TouchHandler(Ids.TakeNetArea)]
        private IEnumerator<object> TakeNetAreaTouch(Area area)
        {
            // Disabled before the Gaff animation so the pickup cannot start twice.
            Disable(area);
            IsNetTaken = true;
            yield return Frame["NetAni"].Play("Gaff");
            // The net is placed where its area was and enabled before BehaviourPlugin takes it as
            // a tool.
            Net.Position = area.Position;
            Enable(Net);
            GetPlugin<BehaviourPlugin>().TakeTool(Net);
        }

        [TouchHandler(Ids.StuckDuckBBTArea)]
        private void StuckDuckBBTAreaTouch()
        {
            BBT("[108]It seems this duck mother is stuck in net.");
        }

        protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
            TakeNetArea.WrongToolUseBBTText = "[42]I can't reach it.";
            // Both peg areas share the same [43] text.
            TakePeg05Area.WrongToolUseBBTText = "[43]I can use a tool to dig out these pegs.";
            TakePeg06Area.WrongToolUseBBTText = "[43]I can use a tool to dig out these pegs.";
        }
    }
}
