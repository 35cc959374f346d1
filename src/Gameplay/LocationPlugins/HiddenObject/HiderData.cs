/*
 * Protobuf-serialized record with tags 1–8 that holds, for an open side and a close side, an area,
 * widget and animation name, plus the lists of hidden-item ids for the closed and opened states.
 * Tags must stay unchanged so that saved data still loads.
 */
using System.Collections.Generic;
using ProtoBuf;
namespace MM6.Gameplay.LocationPlugins.HiddenObject
{
    [ProtoContract]
    public class HiderData
    {
        [ProtoMember(1)]
        public List<string> ClosedHiddenItems;
        [ProtoMember(2)]
        public string OpenArea;
        [ProtoMember(3)]
        public string OpenWidget;
        [ProtoMember(4)]
        public string OpenAnimation;
        [ProtoMember(5)]
        public List<string> OpenedHiddenItems;
                [ProtoMember(6)]
        public string CloseArea;
        [ProtoMember(7)]
        public string CloseWidget;
        [ProtoMember(8)]
        public string CloseAnimation;
    }
}
