/*
 * Runs a statue closeup in which touching statues along two chains reveals the priest, the
 * closeup's completion requirement. The giraffe leads to the eagle and then the snake; the cat
 * leads to the beast and then the dragon. Each statue is disabled and plays its animation once.
 * The snake and dragon each set a persisted flag and enable the priest only if the other flag is
 * already set, so whichever of the two finishes second reveals it.
 */
using System.Collections.Generic;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;

namespace MM6.Locations
{
    [ProtoContract]
    public sealed class B14a_Foyer_Statues_CU: Location
    {
        public static class Ids
        {
            public const string Id = "B14a_Foyer_Statues_CU";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string GiraffeArea = "GiraffeArea";
            public const string CatArea = "CatArea";
            public const string EagleArea = "EagleArea";
            public const string BeastArea = "BeastArea";
            public const string DragonArea = "DragonArea";
            public const string SnakeArea = "SnakeArea";
            public const string Priest = "Priest";
            public const string CU = "CU";

            public const string Exit = "Exit";
        }

        const string path = "Locations/Chapter_B/B14a_Foyer_Statues_CU/B14a_Foyer_Statues_CU.scene";

        /// <summary>
        /// These flags for the two chain ends are serialized with the location; the priest needs
        /// both of them.
        /// </summary>
        [ProtoMember(101)]
        private bool isSnakeMoved;

        [ProtoMember(102)]
        private bool isDragonMoved;

        protected override string GetPath()
        {
            return path;
        }

        Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Area; } }
        Area GiraffeArea { get { return this[Ids.GiraffeArea] as Area; } }
        Area CatArea { get { return this[Ids.CatArea] as Area; } }
        Area EagleArea { get { return this[Ids.EagleArea] as Area; } }
        Area BeastArea { get { return this[Ids.BeastArea] as Area; } }
        Area DragonArea { get { return this[Ids.DragonArea] as Area; } }
        Area SnakeArea { get { return this[Ids.SnakeArea] as Area; } }
        Tool Priest { get { return this[Ids.Priest] as Tool; } }
        Area CU { get { return this[Ids.CU] as Area; } }

        ExitArea Exit { get { return this[Ids.Exit] as ExitArea; } }

        public override void Initialize()
        {
            base.Initialize();

            {
                var plugin = new CloseupPlugin();
				// The closeup's completion is tied to the priest tool.
				plugin.AddCompletionRequirements(Ids.Priest);
                AddPlugin(plugin);
            }

            // Among the statues, only the giraffe and the cat start touchable; the rest open in
            // chain order.
            Disable(Priest, BeastArea, DragonArea, SnakeArea, EagleArea);
        }

        [TouchHandler(Ids.GiraffeArea)]
        IEnumerator<object> GiraffeAreaTouhch(Area area)
        {
            // Disabling the area before the animation keeps the statue from being triggered again
            // while it plays.
            Disable(area);
            yield return area.Play("Act");
            Enable(EagleArea);
        }

        [TouchHandler(Ids.CatArea)]
        IEnumerator<object> CatAreaTouhch(Area area)
        {
            Disable(area);
            yield return area.Play("Act");
            Enable(BeastArea);
        }

        [TouchHandler(Ids.EagleArea)]
        IEnumerator<object> EagleAreaTouhch(Area area)
        {
            Disable(area);
            yield return area.Play("Act");
            Enable(SnakeArea);
        }

        [TouchHandler(Ids.BeastArea)]
        IEnumerator<object> BeastAreaTouhch(Area area)
        {
            Disable(area);
            yield return area.Play("Act");
            Enable(DragonArea);
        }

        [TouchHandler(Ids.DragonArea)]
        IEnumerator<object> DragonAreaTouhch(Area area)
        {
            Disable(area);
            yield return area.Play("Act");
            // Mirrors the snake handler: the later of the two handlers is the one that enables the
            // priest.
            isDragonMoved = true;
            if (isSnakeMoved)
            {
                Enable(Priest);
            }
        }

        [TouchHandler(Ids.SnakeArea)]
        IEnumerator<object> SnakeAreaTouhch(Area area)
        {
            Disable(area);
            yield return area.Play("Act");
            isSnakeMoved = true;
            if (isDragonMoved)
            {
                Enable(Priest);
            }
        }
    }
}
