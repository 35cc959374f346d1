/*
 * A serialized pair made of a combine id and its area id.
 */
using ProtoBuf;

namespace MM6.Gameplay.LocationPlugins.HiddenObject
{
	[ProtoContract]
	public class CombineData
	{
		[ProtoMember(1)]
		public string CombineId;

		[ProtoMember(2)]
		public string CombineAreaId;
	}
}
