/*
 * Defines the study window close-up. It exposes its scene objects by id and registers a
 * CloseupPlugin whose completion depends on BirdSeed and Raven_Coin. On first entry it runs two
 * tutorials in order.
 */
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;
using System.Collections.Generic;

namespace MM6.Locations
{
    [ProtoContract]
    public sealed class A01a_StudyExt_Window_CU : Location
    {
        public static class Ids
        {
            public const string Id = "A01a_StudyExt_Window_CU";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string Raven_Coin = "Raven_Coin";
            public const string BirdSeed = "BirdSeed";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }
        protected override string GetPath()
        {
            return @"Locations/Chapter_A/A01a_StudyExt_Window_CU/A01a_StudyExt_Window_CU.scene";
        }
        /// <summary>
        /// Each accessor looks up the child by id; the as-cast gives null if the object is missing
        /// or of another type.
        /// </summary>
        Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Area; } }
        Item Raven_Coin { get { return this[Ids.Raven_Coin] as Item; } }
        Tool BirdSeed { get { return this[Ids.BirdSeed] as Tool; } }
        Area CU { get { return this[Ids.CU] as Area; } }
        ExitArea Exit { get { return this[Ids.Exit] as ExitArea; } }
        public override void Initialize()
        {
            base.Initialize();
            var plugin = new CloseupPlugin();
            // Ties the close-up's completion to both object ids.
            plugin.AddCompletionRequirements(Ids.BirdSeed, Ids.Raven_Coin);
            AddPlugin(plugin);
        }
        protected override IEnumerator<object> OnFirstEnterTask()
        {
            yield return base.OnFirstEnterTask();
            // Delays the first tutorial by 1.5 after the base first-enter work completes.
            yield return 1.5f;
            The.Game.Tutorial.Run(
                this,
                MM6.Gameplay.TutorialHelpers.TutorialType.InteractWithObjectsCU
            );

            // Polls once per frame, so the RavenCoin tutorial starts only after the interaction
            // tutorial has ended.
            while (The.Game.Tutorial.CurrentTutorial != null)
            {
                yield return 0;
            }
            The.Game.Tutorial.Run(
                this,
                MM6.Gameplay.TutorialHelpers.TutorialType.RavenCoin
            );
        }
        /// <summary>
        /// Adds no wrong-tool texts beyond the base ones.
        /// </summary>
        protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
        }
    }
}
