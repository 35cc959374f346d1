/*
 * Defines the study door close-up as a three-step chain. Touching the keyhole plays KeyAni "Start"
 * and enables the key. Touching the key plays "Turn" and enables the door area. Touching the door
 * sets DoorOpened, completes the CloseupPlugin and heads to A02_Foyer.
 */
using Lime;
using Kumquat;
using MM6.Gameplay;
using MM6.Gameplay.LocationPlugins;
using ProtoBuf;
using System.Collections.Generic;

namespace MM6.Locations
{
    [ProtoContract]
    public sealed class A01b_StudyExt_Door_CU : Location
    {
        public static class Ids
        {
            public const string Id = "A01b_StudyExt_Door_CU";
            public const string OpenDoorArea = "OpenDoorArea";
            public const string CloseButtonArea = "CloseButtonArea";
            public const string KeyArea = "KeyArea";
            public const string KeyholeArea = "KeyholeArea";
            public const string CU = "CU";
            public const string Exit = "Exit";
        }
        protected override string GetPath()
        {
            return @"Locations/Chapter_A/A01b_StudyExt_Door_CU/A01b_StudyExt_Door_CU.scene";
        }
        Area OpenDoorArea { get { return this[Ids.OpenDoorArea] as Area; } }
        Area CloseButtonArea { get { return this[Ids.CloseButtonArea] as Area; } }
        Area KeyArea { get { return this[Ids.KeyArea] as Area; } }
        Area KeyholeArea { get { return this[Ids.KeyholeArea] as Area; } }
        Area CU { get { return this[Ids.CU] as Area; } }
        ExitArea Exit { get { return this[Ids.Exit] as ExitArea; } }
        public override void Initialize()
        {
            base.Initialize();
            var plugin = new CloseupPlugin();
            AddPlugin(plugin);
            // Only the keyhole is touchable at the start; each step enables the next one.
            Disable(KeyArea, OpenDoorArea);
        }
        [TouchHandler(Ids.KeyholeArea)]
        IEnumerator<object> KeyholeAreaTouch()
        {
            // Disabled before the animation, so the keyhole can't be touched again while it plays.
            Disable(KeyholeArea);
            yield return Frame["KeyAni"].Play("Start");
            Enable(KeyArea);
        }
        [TouchHandler(Ids.KeyArea)]
        IEnumerator<object> KeyAreaClick()
        {
            // Disabling the key first stops a second touch from replaying "Turn".
            Disable(KeyArea);
            yield return Frame["KeyAni"].Play("Turn");
            Enable(OpenDoorArea);
        }
        [TouchHandler(Ids.OpenDoorArea)]
        void OpenDoorAreaTouch(Area area)
        {
            Disable(area);
            SetFlag("DoorOpened");
            // Marked complete before the location change is requested.
            GetPlugin<CloseupPlugin>().IsComplete = true;
            // Goes through Game.ChangeLocation, which queues or performs the switch as the game
            // screen allows.
            The.Game.ChangeLocation(The.Game.Locations.A02_Foyer.Id);
        }
        protected override void InitWrongToolUseBBTs()
        {
            base.InitWrongToolUseBBTs();
            // Shown when a wrong tool is used on the keyhole. The bracketed prefix is kept as it
            // stands.
            KeyholeArea.WrongToolUseBBTText = "[25]I need the key.";
        }
    }
}
