namespace MM6.RavenRelated
{
	public class RavenRoomLogic
	{
	}
}
