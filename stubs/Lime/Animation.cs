// Stand-in for the Lime engine: markers, keyframes and animators of the node timeline, headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Lime
{
	public static class AnimationUtils
	{
		public const int FramesPerSecond = 16;
		public static int FramesToMsecs(int frames) { return frames * 1000 / FramesPerSecond; }
		public static int MsecsToFrames(int msecs) { return msecs * FramesPerSecond / 1000; }
	}

	public enum MarkerAction { None, Play, Stop }

	[ProtoContract]
	public class Marker
	{
		[ProtoMember(1)]
		public string Id { get; set; }
		[ProtoMember(2)]
		public int Frame { get; set; }
		[ProtoMember(3)]
		public MarkerAction Action { get; set; }
		public int Time { get { return AnimationUtils.FramesToMsecs(Frame); } }
		public Marker Clone() { return (Marker)MemberwiseClone(); }
	}

	public class MarkerCollection : List<Marker>
	{
		readonly Node owner;

		public MarkerCollection(Node owner) { this.owner = owner; }

		public Marker this[string id] { get { return Find(id); } }

		public Marker TryFind(string id) { return this.FirstOrDefault(m => m.Id == id); }

		// In a blank scene a missing marker is made as a Stop marker at the first frame, so an animation
		// started at it ends at once.
		public Marker Find(string id)
		{
			var marker = TryFind(id);
			if (marker == null) {
				if (!owner.IsInBlankScene()) {
					throw new Exception("Marker '{0}' not found in '{1}'", id, owner.GetPathInScene());
				}
				AddStopMarker(id, 0);
				marker = TryFind(id);
			}
			return marker;
		}

		public void AddStopMarker(string id, int frame)
		{
			Add(new Marker { Id = id, Frame = frame, Action = MarkerAction.Stop });
		}
	}

	public enum KeyFunction { Linear, Steep }

	public interface IKeyframe
	{
		int Frame { get; }
		object Value { get; set; }
	}

	public class Keyframe<T> : IKeyframe
	{
		public int Frame { get; set; }
		public T Value { get; set; }
		public KeyFunction Function { get; set; }
		object IKeyframe.Value { get { return Value; } set { Value = (T)value; } }
	}

	// Keys kept in frame order; a key added at a frame that has one replaces it.
	public class KeyframeCollection<T> : IEnumerable<Keyframe<T>>
	{
		readonly List<Keyframe<T>> list = new List<Keyframe<T>>();

		public int Count { get { return list.Count; } }
		public Keyframe<T> this[int index] { get { return list[index]; } }
		public void Clear() { list.Clear(); }

		public void Add(int frame, T value, KeyFunction function = KeyFunction.Linear)
		{
			list.RemoveAll(k => k.Frame == frame);
			var i = list.FindIndex(k => k.Frame > frame);
			list.Insert(i < 0 ? list.Count : i, new Keyframe<T> { Frame = frame, Value = value, Function = function });
		}

		public IEnumerator<Keyframe<T>> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}

	// Sets a property of its node (TargetProperty) from keys over the timeline of the node's parent.
	public abstract class Animator
	{
		public string TargetProperty { get; set; }
		internal Node Owner;
		public IEnumerable<IKeyframe> Keys { get { return ReadonlyKeys; } }
		public abstract IList<IKeyframe> ReadonlyKeys { get; }
		public abstract void Clear();
		public abstract void Apply(int time);
		internal abstract Animator Clone();
	}

	public class Animator<T> : Animator
	{
		public new KeyframeCollection<T> Keys { get; private set; } = new KeyframeCollection<T>();

		public override IList<IKeyframe> ReadonlyKeys { get { return Keys.Cast<IKeyframe>().ToList(); } }

		public override void Clear() { Keys.Clear(); }

		public override void Apply(int time)
		{
			if (Keys.Count == 0 || Owner == null) {
				return;
			}
			var property = Owner.GetType().GetProperty(TargetProperty);
			if (property != null && property.CanWrite) {
				property.SetValue(Owner, ValueAt(time), null);
			}
		}

		T ValueAt(int time)
		{
			var next = Keys.FirstOrDefault(k => AnimationUtils.FramesToMsecs(k.Frame) > time);
			if (next == null) {
				return Keys[Keys.Count - 1].Value;
			}
			var i = Keys.TakeWhile(k => k != next).Count();
			if (i == 0) {
				return next.Value;
			}
			var prev = Keys[i - 1];
			if (prev.Function == KeyFunction.Steep) {
				return prev.Value;
			}
			var t0 = AnimationUtils.FramesToMsecs(prev.Frame);
			var t1 = AnimationUtils.FramesToMsecs(next.Frame);
			return Interpolate(prev.Value, next.Value, (float)(time - t0) / (t1 - t0));
		}

		protected virtual T Interpolate(T a, T b, float t)
		{
			if (a is float) {
				var fa = (float)(object)a;
				return (T)(object)(fa + ((float)(object)b - fa) * t);
			}
			return a;
		}

		internal override Animator Clone()
		{
			var clone = (Animator<T>)MemberwiseClone();
			clone.Owner = null;
			clone.Keys = new KeyframeCollection<T>();
			foreach (var k in Keys) {
				clone.Keys.Add(k.Frame, k.Value, k.Function);
			}
			return clone;
		}
	}

	public class Vector2Animator : Animator<Vector2>
	{
		protected override Vector2 Interpolate(Vector2 a, Vector2 b, float t) { return a + (b - a) * t; }
	}

	public class Color4Animator : Animator<Color4>
	{
		protected override Color4 Interpolate(Color4 a, Color4 b, float t)
		{
			Func<byte, byte, byte> lerp = (x, y) => (byte)Math.Round(x + (y - x) * t);
			return new Color4(lerp(a.R, b.R), lerp(a.G, b.G), lerp(a.B, b.B), lerp(a.A, b.A));
		}
	}

	public class AnimatorCollection : IEnumerable<Animator>
	{
		readonly Node owner;
		readonly List<Animator> list = new List<Animator>();

		public AnimatorCollection(Node owner) { this.owner = owner; }

		// The animator of that property, made (of the property's type) when the node has none.
		public Animator this[string propertyName]
		{
			get
			{
				var animator = list.FirstOrDefault(a => a.TargetProperty == propertyName);
				if (animator == null) {
					var property = owner.GetType().GetProperty(propertyName);
					var type = property == null ? typeof(object) : property.PropertyType;
					animator = type == typeof(Color4) ? new Color4Animator() : type == typeof(Vector2) ? new Vector2Animator() :
						(Animator)Activator.CreateInstance(typeof(Animator<>).MakeGenericType(type));
					animator.TargetProperty = propertyName;
					Add(animator);
				}
				return animator;
			}
		}

		public void Add(Animator animator)
		{
			animator.Owner = owner;
			list.Add(animator);
		}

		public void Clear() { list.Clear(); }

		public void Apply(int time)
		{
			foreach (var animator in list) {
				animator.Apply(time);
			}
		}

		public IEnumerator<Animator> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}
}
