// Stand-in for the Lime engine (headless): value types, math and small helpers.
using System;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Lime
{
	[ProtoContract]
	public struct Vector2
	{
		[ProtoMember(1, IsRequired = true)]
		public float X;
		[ProtoMember(2, IsRequired = true)]
		public float Y;
		public Vector2(float x, float y) { X = x; Y = y; }
		public static readonly Vector2 Zero = new Vector2(0, 0);
		public static readonly Vector2 One = new Vector2(1, 1);
		public static readonly Vector2 Half = new Vector2(0.5f, 0.5f);
		public float Length { get { return (float)Math.Sqrt(X * X + Y * Y); } }
		public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.X + b.X, a.Y + b.Y); }
		public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.X - b.X, a.Y - b.Y); }
		public static Vector2 operator -(Vector2 a) { return new Vector2(-a.X, -a.Y); }
		public static Vector2 operator *(Vector2 a, Vector2 b) { return new Vector2(a.X * b.X, a.Y * b.Y); }
		public static Vector2 operator *(Vector2 a, float k) { return new Vector2(a.X * k, a.Y * k); }
		public static Vector2 operator *(float k, Vector2 a) { return new Vector2(a.X * k, a.Y * k); }
		public static Vector2 operator /(Vector2 a, Vector2 b) { return new Vector2(a.X / b.X, a.Y / b.Y); }
		public static Vector2 operator /(Vector2 a, float k) { return new Vector2(a.X / k, a.Y / k); }
		public static bool operator ==(Vector2 a, Vector2 b) { return a.X == b.X && a.Y == b.Y; }
		public static bool operator !=(Vector2 a, Vector2 b) { return !(a == b); }
		public override bool Equals(object obj) { return obj is Vector2 && this == (Vector2)obj; }
		public override int GetHashCode() { return X.GetHashCode() ^ (Y.GetHashCode() * 397); }
	}

	public struct Vector3
	{
		public float X, Y, Z;
		public Vector3(float x, float y, float z) { X = x; Y = y; Z = z; }
		public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.X + b.X, a.Y + b.Y, a.Z + b.Z); }
		public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.X - b.X, a.Y - b.Y, a.Z - b.Z); }
		public static Vector3 operator *(float k, Vector3 a) { return new Vector3(a.X * k, a.Y * k, a.Z * k); }
	}

	[ProtoContract]
	public struct Color4 : IEquatable<Color4>
	{
		[ProtoMember(1, IsRequired = true)]
		public byte R;
		[ProtoMember(2, IsRequired = true)]
		public byte G;
		[ProtoMember(3, IsRequired = true)]
		public byte B;
		[ProtoMember(4, IsRequired = true)]
		public byte A;
		public Color4(byte r, byte g, byte b, byte a = 255) { R = r; G = g; B = b; A = a; }
		public Color4(float r, float g, float b, float a = 1) : this(ToByte(r), ToByte(g), ToByte(b), ToByte(a)) { }
		internal static byte ToByte(float f) { return (byte)Math.Round(Mathf.Clamp(f, 0, 1) * 255); }
		public static readonly Color4 White = new Color4(255, 255, 255);
		public static readonly Color4 Black = new Color4(0, 0, 0);
		public static readonly Color4 Gray = new Color4(128, 128, 128);
		public static readonly Color4 DarkGray = new Color4(64, 64, 64);
		public static readonly Color4 Green = new Color4(0, 255, 0);
		public static readonly Color4 Transparent = new Color4(255, 255, 255, 0);
		public bool Equals(Color4 other) { return R == other.R && G == other.G && B == other.B && A == other.A; }
		public override bool Equals(object obj) { return obj is Color4 && Equals((Color4)obj); }
		public override int GetHashCode() { return R | (G << 8) | (B << 16) | (A << 24); }
	}

	public struct Size
	{
		public int Width;
		public int Height;
		public Size(int width, int height) { Width = width; Height = height; }
	}

	public struct IntVector2
	{
		public int X;
		public int Y;
		public IntVector2(int x, int y) { X = x; Y = y; }
	}

	public struct Rectangle
	{
		public Vector2 A;
		public Vector2 B;
		public Rectangle(float left, float top, float right, float bottom) { A = new Vector2(left, top); B = new Vector2(right, bottom); }
		public Vector2 Size { get { return B - A; } }
		public Vector2 Center { get { return (A + B) / 2; } }
		public bool Contains(Vector2 v) { return v.X >= A.X && v.Y >= A.Y && v.X < B.X && v.Y < B.Y; }
	}

	public struct Matrix32
	{
		public Vector2 U, V, T;
		public Matrix32(Vector2 u, Vector2 v, Vector2 t) { U = u; V = v; T = t; }
		public static readonly Matrix32 Identity = new Matrix32(new Vector2(1, 0), new Vector2(0, 1), Vector2.Zero);
		// Scales and rotates (radians) about the pivot, then moves the pivot to the position.
		public static Matrix32 Transformation(Vector2 pivot, Vector2 scale, float rotation, Vector2 position)
		{
			float cos = (float)Math.Cos(rotation), sin = (float)Math.Sin(rotation);
			var u = new Vector2(cos * scale.X, sin * scale.X);
			var v = new Vector2(-sin * scale.Y, cos * scale.Y);
			return new Matrix32(u, v, position - (pivot.X * u + pivot.Y * v));
		}
		public Vector2 TransformVector(Vector2 p) { return p.X * U + p.Y * V + T; }
		// a * b applies a first, then b.
		public static Matrix32 operator *(Matrix32 a, Matrix32 b)
		{
			return new Matrix32(a.U.X * b.U + a.U.Y * b.V, a.V.X * b.U + a.V.Y * b.V, b.TransformVector(a.T));
		}
		public Matrix32 CalcInversed()
		{
			var det = U.X * V.Y - U.Y * V.X;
			var u = new Vector2(V.Y, -U.Y) / det;
			var v = new Vector2(-V.X, U.X) / det;
			return new Matrix32(u, v, -(T.X * u + T.Y * v));
		}
	}

	public struct Transform
	{
		public Vector2 Scale;
	}

	public static class Mathf
	{
		public const float DegToRad = (float)Math.PI / 180;
		public const float RadToDeg = 180 / (float)Math.PI;
		static readonly Random random = new Random();
		public static float Abs(float x) { return Math.Abs(x); }
		public static int Abs(int x) { return Math.Abs(x); }
		public static int Sign(float x) { return Math.Sign(x); }
		public static int Sign(int x) { return Math.Sign(x); }
		public static float Min(float a, float b) { return Math.Min(a, b); }
		public static float Clamp(float x, float min, float max) { return x < min ? min : (x > max ? max : x); }
		public static int Clamp(int x, int min, int max) { return x < min ? min : (x > max ? max : x); }
		public static float Atan2(Vector2 v) { return (float)Math.Atan2(v.Y, v.X); }
		public static float Wrap360(float angle) { angle %= 360; return angle < 0 ? angle + 360 : angle; }
		// A float in [min, max).
		public static float RandomFloat(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
		// An int in [0, max).
		public static int RandomInt(int max) { return random.Next(max); }
		// An int in [min, max], both ends included.
		public static int RandomInt(int min, int max) { return random.Next(min, max + 1); }
	}

	public static class Make
	{
		public static List<T> ListOfEnum<T>() { return Enum.GetValues(typeof(T)).Cast<T>().ToList(); }
	}

	public static class NumericExtensions
	{
		public static int Round(this float x) { return (int)Math.Round(x, MidpointRounding.AwayFromZero); }
		public static int Ceiling(this float x) { return (int)Math.Ceiling(x); }
	}

	public enum HitTestMethod { BoundingRect, Contents }
	public enum Blending { None, Alpha, Add, Multiply }
	/// <summary>
	/// Lime's HAlignment also has Right, which this stub's enum lacks.
	/// </summary>
	public enum HAlignment { Left, Center }
	/// <summary>
	/// Lime's VAlignment also has Bottom, which this stub's enum lacks.
	/// </summary>
	public enum VAlignment { Top, Center }
	public enum TextOverflowMode { Default, Minify, Ellipsis }

	public class Exception : System.Exception
	{
		public Exception(string message) : base(message) { }
		public Exception(string format, params object[] args) : base(string.Format(format, args)) { }
	}

	public static class Debug
	{
		public static void Write(string message) { Console.WriteLine(message); }
	}

	public static class Extensions
	{
		public static string Localize(this string text) { return Localization.GetString(text); }
		public static Widget Play(this Widget widget, string animation) { return widget.Play(animation); }
		public static void Shuffle<T>(this IList<T> list)
		{
			for (var i = list.Count - 1; i > 0; i--) {
				list.Swap(i, Mathf.RandomInt(i + 1));
			}
		}
		public static void Swap<T>(this IList<T> list, int i, int j)
		{
			var t = list[i];
			list[i] = list[j];
			list[j] = t;
		}
		public static void Swap<T>(this IList<T> list, T a, T b) { list.Swap(list.IndexOf(a), list.IndexOf(b)); }
		public static TKey FindKey<TKey, TValue>(this IDictionary<TKey, TValue> dictionary, TValue value)
		{
			return dictionary.First(p => Equals(p.Value, value)).Key;
		}
		public static void ToFile(this IEnumerable<string> lines, string path) { System.IO.File.WriteAllLines(path, lines); }
	}
}
