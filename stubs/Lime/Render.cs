// Stand-in for the Lime engine (headless): renderer, render chain, textures, fonts and shaders keep plain state and draw nothing.
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Lime
{
	public static class Renderer
	{
		public static Matrix32 Transform1 = Matrix32.Identity;
		public static Blending Blending;
		public static void BeginFrame() { }
		public static void EndFrame() { }
		public static void ClearRenderTarget(float r, float g, float b, float a) { }
		public static void DrawTextLine(Font font, Vector2 position, string text, float fontHeight, Color4 color) { }
	}

	public class RenderChain
	{
		readonly List<Node> nodes = new List<Node>();
		public void Add(Node node) { nodes.Add(node); }
		public IEnumerable<Node> Enumerate() { return nodes; }
		public void RenderAndClear() { nodes.Clear(); }
	}

	public enum ShaderId { Default, Diffuse, Silhuette, ColorMul, White }

	public interface ITexture
	{
		bool IsStubTexture { get; }
	}

	[ProtoContract]
	public class SerializableTexture : ITexture
	{
		[ProtoMember(1)]
		public string Path { get; set; }
		// Nothing is drawn: a texture is a blank placeholder unless the bundle holds its file (under any extension).
		public bool IsStubTexture
		{
			get { return AssetsBundle.Instance == null || !AssetsBundle.Instance.EnumerateFiles().Any(f => System.IO.Path.ChangeExtension(f, null) == Path); }
		}
		public SerializableTexture() { }
		public SerializableTexture(string path) { Path = path; }
	}

	// A movie whose frames can't be decoded: it ends as soon as it is played.
	public class MovieTexture : ITexture
	{
		public bool IsStubTexture { get { return true; } }
		public bool Stopped { get; private set; } = true;
		public bool Paused { get; private set; }
		public void Play() { Stop(); }
		public void Pause() { Paused = !Stopped; }
		public void Stop() { Stopped = true; Paused = false; }
	}

	public class TexturePool
	{
		public static readonly TexturePool Instance = new TexturePool();
		public void DiscardUnusedTextures(int numCycles) { }
	}

	public class Font
	{
		// No font file is read (headless): a font has no glyphs.
		public readonly List<char> Chars = new List<char>();
	}

	public class FontPool
	{
		public static readonly FontPool Instance = new FontPool();
		readonly Dictionary<string, Font> fonts = new Dictionary<string, Font>();
		public Font this[string name]
		{
			get
			{
				Font font;
				if (!fonts.TryGetValue(name ?? "", out font)) {
					fonts[name ?? ""] = font = new Font();
				}
				return font;
			}
		}
	}

	[ProtoContract]
	public class SerializableFont
	{
		[ProtoMember(1)]
		public string Name { get; set; }
		public SerializableFont() { }
		public SerializableFont(string name) { Name = name; }
		public Font Instance { get { return FontPool.Instance[Name]; } }
	}
}
