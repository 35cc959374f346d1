// Stand-in for the Lime engine: the node and widget tree, headless.
namespace Lime
{
	public class Node { }
	public class Widget : Node { }
	public class Frame : Widget { }
	// The widget kinds derive one from another, so that a blank placeholder survives every cast
	// the generated scene wrappers make.
	public class Image : Frame { }
	public class Button : Image { }
	public class SimpleText : Button { }
	public class RichText : SimpleText { }
	public class Slider : RichText { }
	public class Spline : Slider { }
	public class NineGrid : Spline { }
	public class Movie : NineGrid { }
	public class TextBox : Widget { }
	public class ParticleEmitter : Widget { }
	public class Audio : Node { }
	public class SplinePoint : Node { }
	public class TextStyle : Node { }
	public class Marker { }
	public class MarkerAction { }
	public class Color4Animator { }
	public class Vector2Animator { }
	public class World : Frame { }
	public class ListView { }
	public delegate void UpdateHandler(float delta);
}
