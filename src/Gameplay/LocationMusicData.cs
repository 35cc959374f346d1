using ProtoBuf;

namespace MM6.Gameplay
{
	/// <summary>
	/// A location's music: the track under Audio/Music, whether it loops, and whether it is
	/// exclusive, i.e. stopped before any other music replaces it. Saved with the location and the
	/// game, so the member numbers must stay unchanged.
	/// </summary>
	[ProtoContract]
	public class LocationMusicData
	{
		[ProtoMember(1)]
		public string TrackName;

		[ProtoMember(2)]
		public bool IsLooped;

		[ProtoMember(3)]
		public bool IsExclusive;
	}
}
