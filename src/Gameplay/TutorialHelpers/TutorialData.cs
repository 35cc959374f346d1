using ProtoBuf;

namespace MM6.Gameplay.TutorialHelpers
{
	/// <summary>
	/// The tutorial on screen, saved so that it resumes at the same step when its location is
	/// entered again.
	/// </summary>
	[ProtoContract]
	public class TutorialData
	{
		[ProtoMember(1)]
		public TutorialType TutorialType;

		[ProtoMember(2)]
		public string LocationId;

		[ProtoMember(3)]
		public int StateIndex;
	}
}
