// Replacement for the Kumquat quest framework.
using Lime;
namespace Kumquat
{
	public class Stone : Frame { }
	public class Area : Stone { }
	public class ExitArea : Area { }
	public class Item : Stone { }
	public class Tool : Item { }
	[System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = true)]
	public class TouchHandler : System.Attribute { public string AreaName; public TouchHandler(string areaName) { AreaName = areaName; } }
	[System.AttributeUsage(System.AttributeTargets.Method, AllowMultiple = true)]
	public class TouchWrongHandler : TouchHandler { public TouchWrongHandler(string areaName) : base(areaName) { } }
	public class Router { }
	public class Warehouse { }
	public static class Utils { }
}
namespace Kumquat.Extensions { public static class StoneExtensions { } }
