// Stand-in for the Lime engine: the widget kinds, headless (plain state, real geometry, Render draws nothing).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;
using ProtoBuf;

namespace Lime
{
	public enum RenderTarget { None, D }
	public enum ClipMethod { None, ScissorTest }

	[ProtoContract]
	[ProtoInclude(100, typeof(Frame))]
	[ProtoInclude(102, typeof(ParticleEmitter))]
	[ProtoInclude(103, typeof(DistortionMesh))]
	[ProtoInclude(104, typeof(PopupMenu.RoundedRectangle))]
	public class Widget : Node
	{
		[ProtoMember(2)]
		public Vector2 Size { get; set; }
		[ProtoMember(3)]
		public Vector2 Pivot { get; set; }
		[ProtoMember(4)]
		public Vector2 Scale { get; set; } = Vector2.One;
		[ProtoMember(5)]
		public float Rotation { get; set; }
		[ProtoMember(6)]
		public Color4 Color { get; set; } = Color4.White;
		[ProtoMember(7, IsRequired = true)]
		public bool Visible { get; set; } = true;
		[ProtoMember(8, IsRequired = true)]
		public bool Enabled { get; set; } = true;
		[ProtoMember(9)]
		public int Layer { get; set; }
		[ProtoMember(10)]
		public Blending Blending { get; set; }
		[ProtoMember(11)]
		public ShaderId Shader { get; set; }
		[ProtoMember(12)]
		public HitTestMethod HitTestMethod { get; set; }
		[ProtoMember(13)]
		public virtual string Text { get; set; }
		[ProtoMember(14)]
		string TexturePath
		{
			get { return (Texture as SerializableTexture)?.Path; }
			set { Texture = new SerializableTexture(value); }
		}
		public ITexture Texture { get; set; }
		public Action Clicked;
		WidgetInput input;

		public WidgetInput Input { get { return input ?? (input = new WidgetInput(this)); } }

		public float X { get { return Position.X; } set { Position = new Vector2(value, Position.Y); } }
		public float Y { get { return Position.Y; } set { Position = new Vector2(Position.X, value); } }
		public float Width { get { return Size.X; } set { Size = new Vector2(value, Size.Y); } }
		public float Height { get { return Size.Y; } set { Size = new Vector2(Size.X, value); } }

		public float Opacity
		{
			get { return Color.A / 255f; }
			set { var c = Color; c.A = Color4.ToByte(value); Color = c; }
		}

		public bool GloballyVisible
		{
			get { return Visible && Color.A > 0 && (Parent == null || Parent.AsWidget == null || Parent.AsWidget.GloballyVisible); }
		}

		public Vector2 GlobalCenter { get { return LocalToWorld().TransformVector(Size * 0.5f); } }

		public Widget Play(string name, params object[] args)
		{
			RunAnimation(args.Length == 0 ? name : string.Format(name, args));
			return this;
		}

		public Widget DeepCloneFast() { return (Widget)CloneNode(); }

		protected override Node CloneNode()
		{
			var clone = (Widget)base.CloneNode();
			clone.input = null;
			clone.Clicked = null;
			return clone;
		}

		public virtual void Render() { }

		public void AddToRenderChain(RenderChain chain)
		{
			if (GloballyVisible) {
				chain.Add(this);
				foreach (var widget in Nodes.OfType<Widget>()) {
					widget.AddToRenderChain(chain);
				}
			}
		}

		// The mouse is over the widget that the stand-in mouse points at (Input.MouseOverWidget) and its
		// ancestors, and over a sized widget whose rectangle holds Input.MousePosition.
		public bool IsMouseOver()
		{
			if (!GloballyVisible || !WidgetInput.IsAccessible(this)) {
				return false;
			}
			for (var w = Lime.Input.MouseOverWidget; w != null; w = w.Parent as Widget) {
				if (w == this) {
					return true;
				}
			}
			return HitTest(Lime.Input.MousePosition);
		}

		// The point is in world space.
		public bool HitTest(Vector2 point)
		{
			var p = WorldToLocal(point);
			return GloballyVisible && p.X >= 0 && p.Y >= 0 && p.X < Size.X && p.Y < Size.Y;
		}

		public void CenterOnParent()
		{
			Position = Parent.AsWidget.Size * 0.5f + (Pivot - Vector2.Half) * Size * Scale;
		}

		public void ExpandToContainer()
		{
			Size = Parent.AsWidget.Size;
			Position = Pivot * Size;
		}

		public void FitToContainer()
		{
			var container = Parent.AsWidget.Size;
			Scale = Vector2.One * Math.Min(container.X / Size.X, container.Y / Size.Y);
		}

		public Matrix32 CalcTransitionToSpaceOf(Widget container)
		{
			return LocalToWorld() * container.LocalToWorld().CalcInversed();
		}

		// Where the widget's pivot lies in the container's space.
		public Vector2 CalcPositionInSpaceOf(Widget container)
		{
			return CalcTransitionToSpaceOf(container).TransformVector(Pivot * Size);
		}

		public Transform CalcTransformInSpaceOf(Widget container)
		{
			var m = CalcTransitionToSpaceOf(container);
			return new Transform { Scale = new Vector2(m.U.Length, m.V.Length) };
		}

		// The bounds, in the widget's own space, of its sized descendants (its own rectangle when it has none).
		public Rectangle CalcActualExtent()
		{
			var points = new List<Vector2>();
			foreach (var w in Descendants<Widget>().Where(d => d.Size.X > 0 || d.Size.Y > 0)) {
				var m = w.CalcTransitionToSpaceOf(this);
				points.AddRange(new[] { Vector2.Zero, new Vector2(w.Width, 0), new Vector2(0, w.Height), w.Size }.Select(p => m.TransformVector(p)));
			}
			if (points.Count == 0) {
				points.AddRange(new[] { Vector2.Zero, Size });
			}
			return new Rectangle(points.Min(p => p.X), points.Min(p => p.Y), points.Max(p => p.X), points.Max(p => p.Y));
		}

		Matrix32 LocalToWorld()
		{
			var m = Matrix32.Transformation(Pivot * Size, Scale, Rotation * Mathf.DegToRad, Position);
			return Parent == null || Parent.AsWidget == null ? m : m * Parent.AsWidget.LocalToWorld();
		}

		internal Vector2 WorldToLocal(Vector2 point) { return LocalToWorld().CalcInversed().TransformVector(point); }
	}

	// Input as a widget sees it: a widget that captures input (a dialog) hides it from the widgets outside it.
	public class WidgetInput
	{
		static readonly List<Widget> captors = new List<Widget>();
		readonly Widget widget;

		public WidgetInput(Widget widget) { this.widget = widget; }

		public void CaptureAll() { captors.Remove(widget); captors.Add(widget); }
		public void CaptureMouse() { CaptureAll(); }
		public void ReleaseMouse() { captors.Remove(widget); }
		public bool WasMousePressed(int button = 0) { return IsAccessible(widget) && Lime.Input.WasMousePressed(button); }

		// The latest captor still in the world, or null.
		public static Widget Captor
		{
			get
			{
				for (var i = captors.Count - 1; i >= 0; i--) {
					Node root = captors[i];
					while (root.Parent != null) {
						root = root.Parent;
					}
					if (root == World.Instance) {
						return captors[i];
					}
				}
				return null;
			}
		}

		public static bool IsAccessible(Widget widget)
		{
			var captor = Captor;
			for (Node n = widget; n != null && captor != null; n = n.Parent) {
				if (n == captor) {
					return true;
				}
			}
			return captor == null;
		}
	}

	[ProtoContract]
	[ProtoInclude(100, typeof(Image))]
	public class Frame : Widget
	{
		[ProtoMember(1)]
		public RenderTarget RenderTarget { get; set; }
		[ProtoMember(2)]
		public ClipMethod ClipChildren { get; set; }

		public Frame() { }

		// Reads the scene from the asset bundle; a scene the bundle lacks loads as a blank frame.
		public Frame(string path)
		{
			var bundle = AssetsBundle.Instance;
			if (bundle != null && bundle.FileExists(path)) {
				using (var stream = bundle.OpenFile(path)) {
					Serialization.Serializer.Deserialize(stream, this, typeof(Frame));
				}
			} else {
				IsBlank = true;
			}
		}
	}

	public class World : Frame
	{
		public static World Instance { get; } = new World();
	}

	// The widget kinds derive one from another (Image, Button, SimpleText, RichText, Slider, Spline, NineGrid,
	// TextBox, Movie), so that a blank placeholder, a Movie, survives every cast the generated scene wrappers make.
	[ProtoContract]
	[ProtoInclude(100, typeof(Button))]
	public class Image : Frame
	{
		public Image() { }
		public Image(string texturePath) { Texture = new SerializableTexture(texturePath); }
	}

	// Fires Clicked when the stand-in mouse is released over it, once however often it updates in that frame.
	[ProtoContract]
	[ProtoInclude(100, typeof(SimpleText))]
	public class Button : Image
	{
		int clickFrame;

		public override void Update(float delta)
		{
			if (Clicked != null && Enabled && clickFrame != Lime.Input.FrameCount && Lime.Input.WasMouseReleased() && IsMouseOver()) {
				clickFrame = Lime.Input.FrameCount;
				Clicked();
			}
			base.Update(delta);
		}
	}

	// No glyphs are loaded: a character is half the font height wide.
	[ProtoContract]
	[ProtoInclude(100, typeof(RichText))]
	public class SimpleText : Button
	{
		[ProtoMember(1)]
		public SerializableFont Font { get; set; } = new SerializableFont();
		[ProtoMember(2)]
		public float FontHeight { get; set; } = 20;
		[ProtoMember(3)]
		public HAlignment HAlignment { get; set; }
		[ProtoMember(4)]
		public VAlignment VAlignment { get; set; }
		[ProtoMember(5)]
		public TextOverflowMode OverflowMode { get; set; }

		public Vector2 MeasureTextLine(string line) { return new Vector2(line.Length * FontHeight * 0.5f, FontHeight); }

		public Vector2 MeasureText()
		{
			var lines = (Text ?? "").Split('\n');
			return new Vector2(lines.Max(l => MeasureTextLine(l).X), lines.Length * FontHeight);
		}
	}

	// Setting the text checks its tags; ErrorMessage tells the first fault, or is null.
	[ProtoContract]
	[ProtoInclude(100, typeof(Slider))]
	public class RichText : SimpleText
	{
		string text;
		public string ErrorMessage { get; private set; }

		public override string Text
		{
			get { return text; }
			set { text = value; ErrorMessage = CheckTags(value ?? ""); }
		}

		static string CheckTags(string s)
		{
			var open = new Stack<string>();
			foreach (Match m in Regex.Matches(s, @"<(/?)(\w+)[^>]*?(/?)>")) {
				var name = m.Groups[2].Value;
				if (m.Groups[3].Value == "/") {
					continue;
				}
				if (m.Groups[1].Value == "") {
					open.Push(name);
				} else if (open.Count == 0 || open.Pop() != name) {
					return string.Format("Unexpected closing tag '{0}'", name);
				}
			}
			return open.Count == 0 ? null : string.Format("Unclosed tag '{0}'", open.Peek());
		}
	}

	// A press of the stand-in mouse over the slider sets its value from where the mouse is.
	[ProtoContract]
	[ProtoInclude(100, typeof(Spline))]
	public class Slider : RichText
	{
		[ProtoMember(1)]
		public float Value { get; set; }
		[ProtoMember(2)]
		public float RangeMin { get; set; }
		[ProtoMember(3)]
		public float RangeMax { get; set; } = 100;
		public event Action Changed;

		public override void Update(float delta)
		{
			if (Enabled && Width > 0 && Lime.Input.WasMousePressed() && IsMouseOver()) {
				var mouse = WorldToLocal(Lime.Input.MousePosition);
				Value = RangeMin + Mathf.Clamp(mouse.X / Width, 0, 1) * (RangeMax - RangeMin);
				Changed?.Invoke();
			}
			base.Update(delta);
		}
	}

	[ProtoContract]
	[ProtoInclude(100, typeof(NineGrid))]
	public class Spline : Slider { }

	[ProtoContract]
	[ProtoInclude(100, typeof(TextBox))]
	public class NineGrid : Spline
	{
		[ProtoMember(1)]
		public float LeftOffset { get; set; }
		[ProtoMember(2)]
		public float RightOffset { get; set; }
		[ProtoMember(3)]
		public float TopOffset { get; set; }
		[ProtoMember(4)]
		public float BottomOffset { get; set; }
	}

	// Takes the typed text while it has the focus (Autofocus).
	[ProtoContract]
	[ProtoInclude(100, typeof(Movie))]
	public class TextBox : NineGrid
	{
		[ProtoMember(1)]
		public bool Autofocus { get; set; }

		public override void Update(float delta)
		{
			if (Autofocus && GloballyVisible && WidgetInput.IsAccessible(this)) {
				if (Lime.Input.WasKeyPressed(Key.BackSpace) && !string.IsNullOrEmpty(Text)) {
					Text = Text.Substring(0, Text.Length - 1);
				}
				Text += new string(Lime.Input.TextInput.Where(c => !char.IsControl(c)).ToArray());
			}
			base.Update(delta);
		}
	}

	[ProtoContract]
	public class Movie : TextBox
	{
		public Movie() { Texture = new MovieTexture(); }
		public void Play() { ((MovieTexture)Texture).Play(); }
		public void Pause() { ((MovieTexture)Texture).Pause(); }
		public void Stop() { ((MovieTexture)Texture).Stop(); }
	}

	/// <summary>
	/// This stub keeps only TimeShift and emits, moves and draws no particles, unlike Lime's
	/// emitter, which spawns and animates particles as it updates.
	/// </summary>
	[ProtoContract]
	public class ParticleEmitter : Widget
	{
		[ProtoMember(1)]
		public float TimeShift { get; set; }
	}

	/// <summary>
	/// This stub's mesh holds no grid of points and deforms nothing, unlike Lime's DistortionMesh,
	/// which draws its texture warped through a grid of points.
	/// </summary>
	[ProtoContract]
	public class DistortionMesh : Widget { }

	// Plays its sample as a silent sound, like the audio system.
	[ProtoContract]
	public class Audio : Node
	{
		[ProtoMember(1)]
		public SerializableSample Sample { get; set; }
		[ProtoMember(2)]
		public bool Looping { get; set; }
		[ProtoMember(3)]
		public float Volume { get { return volume; } set { volume = value; if (sound != null) { sound.Volume = value; } } }
		float volume = 1;
		Sound sound;

		public void Play() { sound = new Sound(Looping) { Volume = volume }; }
		public void Stop() { if (sound != null) { sound.Stop(); } }
		public bool IsPlaying() { return sound != null && !sound.IsStopped; }
	}

	[ProtoContract]
	public class SplinePoint : Node { }

	[ProtoContract]
	public class TextStyle : Node
	{
		[ProtoMember(1)]
		public SerializableFont Font { get; set; } = new SerializableFont();
	}

	public static class PopupMenu
	{
		[ProtoContract]
		public class RoundedRectangle : Widget
		{
			public Color4 InnerColor { get; set; }
			public Color4 OuterColor { get; set; }
			public float CornerRadius { get; set; }
		}
	}

	// Lays its items out one under another in a frame, scrolled by a slider.
	public class ListView
	{
		readonly Frame content = new Frame();
		Slider slider;

		public Frame Frame { get; private set; }

		public ListView(Frame frame)
		{
			Frame = frame;
			Frame.ClipChildren = ClipMethod.ScissorTest;
			Frame.AddNode(content);
		}

		public void Add(Widget item) { content.AddNode(item); Layout(); }
		public void Remove(Widget item) { item.Unlink(); Layout(); }

		public void SetSlider(Widget slider)
		{
			this.slider = slider as Slider;
			if (this.slider != null) {
				this.slider.Changed += Layout;
			}
			Layout();
		}

		void Layout()
		{
			float y = 0;
			foreach (var item in content.Nodes.OfType<Widget>()) {
				item.Position = new Vector2(item.Pivot.X * item.Width, y + item.Pivot.Y * item.Height);
				y += item.Height;
			}
			var scroll = slider == null || slider.RangeMax == slider.RangeMin ? 0 : (slider.Value - slider.RangeMin) / (slider.RangeMax - slider.RangeMin);
			content.Y = -Math.Max(0, y - Frame.Height) * scroll;
		}
	}
}
