/*
 * Enumerates accessories for the raven, from perch and bath to camera and a minigame, each tagged
 * with a ProtoMember number.
 */
namespace MM6.RavenRelated
{
	[ProtoBuf.ProtoContract]
	public enum RavenAccesory
	{
		[ProtoBuf.ProtoMember(101)]
		Perch,
		/// <summary>
		/// Tag numbers skip 102 between Perch and Raven_Bath.
		/// </summary>
		[ProtoBuf.ProtoMember(103)]
		Raven_Bath,
		[ProtoBuf.ProtoMember(104)]
		Wind_Chimes,
		[ProtoBuf.ProtoMember(105)]
		Gramophone,
		[ProtoBuf.ProtoMember(106)]
		JewelBox,
		[ProtoBuf.ProtoMember(107)]
		Raven_Feeder,
		[ProtoBuf.ProtoMember(108)]
		Camera,
		[ProtoBuf.ProtoMember(109)]
		Minigame
	}
}
