/*
 * Sets up the study table close-up as a location with no saved state of its own. Its close-up
 * plugin is told that the Apple and Stonehenge items are required for completion. A slave plugin
 * is tied to the player study location through that location's Id constant. The Ids constants are
 * the same node names the lookup properties use.
 */
namespace MM6.Locations
{
    using Kumquat;
    using MM6.Gameplay.LocationPlugins;
    using ProtoBuf;

    [ProtoContract]
    public sealed class A03a_Study_Table_CU : Gameplay.Location
    {
        protected override string GetPath()
        {
            return @"Locations/Chapter_A/A03a_Study_Table_CU/A03a_Study_Table_CU.scene";
        }

        // <Area> declarations
        #region Nodes
        private Area CloseButtonArea { get { return this["CloseButtonArea"] as Area; } }
        private Item Apple { get { return this["Apple"] as Item; } }
        private Item Stonehenge { get { return this["Stonehenge"] as Item; } }
        private Area CU { get { return this["CU"] as Area; } }
        private ExitArea Exit { get { return this["Exit"] as ExitArea; } }
        #endregion // Nodes

        public override void Initialize()
        {
            base.Initialize();

            var closeupPlugin = new CloseupPlugin();
            closeupPlugin.AddCompletionRequirements(Ids.Apple, Ids.Stonehenge);
            AddPlugin(closeupPlugin);

            var slaveHOPlugin = new SlaveHOPlugin();
            // Links by the master's Id constant rather than a literal, so the link follows that
            // constant.
            slaveHOPlugin.SetMasterLocationId(A03_PlayerStudy.Ids.Id);
            AddPlugin(slaveHOPlugin);
        }

        public static class Ids
        {
            public const string Id = "A03a_Study_Table_CU";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string Apple = "Apple";
            public const string Stonehenge = "Stonehenge";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }
    }
}
