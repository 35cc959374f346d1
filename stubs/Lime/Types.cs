// Stand-in for the Lime engine: value types and math.
namespace Lime
{
	public struct Vector2 { }
	public struct Color4 { }
	public struct Size { }
	public struct IntVector2 { }
	public struct Rectangle { }
	public static class Mathf { }
	public enum HitTestMethod { BoundingRect, Contents }
	public enum Blending { Alpha }
	public class Exception : System.Exception { }
	public static class Debug { }
	public static class Extensions { }
}
