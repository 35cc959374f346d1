// Stand-in for the Lime engine: the node tree (ids, parent and children, lookup, update, animation timeline), headless.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using ProtoBuf;

namespace Lime
{
	public delegate void UpdateHandler(float delta);

	// Saved games hold live nodes. Tags below 100 are members; subtypes are numbered from 100 (Kumquat's
	// kinds join as subtypes of Frame, numbered from 200, through the serializer's model).
	[ProtoContract]
	[ProtoInclude(100, typeof(Widget))]
	[ProtoInclude(101, typeof(Audio))]
	[ProtoInclude(102, typeof(SplinePoint))]
	[ProtoInclude(103, typeof(TextStyle))]
	public class Node
	{
		[ProtoMember(1)]
		public string Id { get; set; }
		[ProtoMember(2)]
		public NodeList Nodes { get; private set; }
		[ProtoMember(3)]
		public MarkerCollection Markers { get; private set; }
		[ProtoMember(4)]
		public string Tag { get; set; }
		[ProtoMember(5)]
		public bool IsRunning { get; set; }
		[ProtoMember(6)]
		public string CurrentAnimation { get; set; }
		[ProtoMember(7)]
		double time;
		[ProtoMember(8, IsRequired = true)]
		public float AnimationSpeed { get; set; } = 1;
		// A node of a scene the bundle lacks, or a placeholder made in one: lookups there make what is missing.
		[ProtoMember(9)]
		internal bool IsBlank;
		[ProtoMember(10)]
		public Vector2 Position { get; set; }
		public Node Parent { get; internal set; }
		public object UserData { get; set; }
		public AnimatorCollection Animators { get; private set; }
		public TaskList Tasks { get; private set; }
		public event UpdateHandler Updating;
		public event UpdateHandler Updated;
		public event Action AnimationStopped;
		bool stopPending, justStarted;

		public Node()
		{
			Nodes = new NodeList(this);
			Markers = new MarkerCollection(this);
			Animators = new AnimatorCollection(this);
			Tasks = new TaskList();
		}

		public Widget AsWidget { get { return this as Widget; } }
		public bool IsStopped { get { return !IsRunning; } }

		public int AnimationTime
		{
			get { return (int)time; }
			set { time = value; ApplyAnimators(); }
		}

		public int AnimationFrame
		{
			get { return AnimationUtils.MsecsToFrames(AnimationTime); }
			set { AnimationTime = AnimationUtils.FramesToMsecs(value); }
		}

		public void AddNode(Node node) { Nodes.Add(node); }
		public void PushNode(Node node) { Nodes.Push(node); }
		public void AddToNode(Node node) { node.Nodes.Add(this); }
		public void PushToNode(Node node) { node.Nodes.Push(this); }
		public void InsertToNodesBefore(Node sibling) { sibling.Parent.Nodes.Insert(sibling.Parent.Nodes.IndexOf(sibling), this); }
		public void InsertToNodesAfter(Node sibling) { sibling.Parent.Nodes.Insert(sibling.Parent.Nodes.IndexOf(sibling) + 1, this); }

		public void Unlink()
		{
			if (Parent != null) {
				Parent.Nodes.Remove(this);
			}
		}

		public Widget this[string id] { get { return Find<Widget>(id); } }
		public Widget this[string format, params object[] args] { get { return Find<Widget>(string.Format(format, args)); } }

		public T TryFind<T>(string id) where T : Node
		{
			foreach (var node in Descendants<Node>()) {
				if (node.Id == id && node is T) {
					return (T)node;
				}
			}
			return null;
		}

		// Ids are matched whole. In a blank scene a missing node is made as a blank placeholder of the most
		// derived widget kind (or of T when that is not one), and kept.
		public T Find<T>(string id) where T : Node
		{
			var found = TryFind<T>(id);
			if (found != null) {
				return found;
			}
			if (!IsInBlankScene()) {
				throw new Exception("Node '{0}' not found in '{1}'", id, GetPathInScene());
			}
			var placeholder = typeof(T).IsAssignableFrom(typeof(Movie)) ? new Movie() : (Node)Activator.CreateInstance(typeof(T));
			placeholder.Id = id;
			placeholder.IsBlank = true;
			AddNode(placeholder);
			return (T)placeholder;
		}

		internal bool IsInBlankScene()
		{
			for (var n = this; n != null; n = n.Parent) {
				if (n.IsBlank) {
					return true;
				}
			}
			return false;
		}

		public List<T> Descendants<T>() where T : Node
		{
			var result = new List<T>();
			CollectDescendants(result);
			return result;
		}

		void CollectDescendants<T>(List<T> result) where T : Node
		{
			foreach (var node in Nodes) {
				if (node is T) {
					result.Add((T)node);
				}
				node.CollectDescendants(result);
			}
		}

		public string GetPathInScene()
		{
			return Parent == null ? Id : Parent.GetPathInScene() + "/" + Id;
		}

		public virtual void Update(float delta)
		{
			Updating?.Invoke(delta);
			AdvanceAnimation(delta);
			Tasks.Update(delta);
			foreach (var node in Nodes.ToArray()) {
				if (node.Parent == this) {
					node.Update(delta);
				}
			}
			Updated?.Invoke(delta);
		}

		// Starts the animation at the marker of that name.
		public void RunAnimation(string name)
		{
			var marker = Markers.TryFind(name);
			CurrentAnimation = name;
			IsRunning = true;
			stopPending = marker == null;
			justStarted = true;
			if (marker != null) {
				AnimationTime = marker.Time;
			}
		}

		public bool TryRunAnimation(string name)
		{
			if (Markers.TryFind(name) == null) {
				return false;
			}
			RunAnimation(name);
			return true;
		}

		public Marker GetMarker(string id) { return Markers.Find(id); }

		public bool WereMarkerPassed(Marker marker) { return marker != null && time >= marker.Time; }

		// Moves the timeline on by delta seconds: a Stop marker passed stops it.
		public void AdvanceAnimation(float delta)
		{
			if (!IsRunning) {
				return;
			}
			// An animation the node lacks, or any on a node of a scene the bundle lacks, ends at the next update that moves time.
			if (stopPending || IsBlank && !Markers.Any(m => m.Time >= time)) {
				if (delta > 0) {
					stopPending = false;
					StopAnimation();
				}
				return;
			}
			var to = time + delta * 1000 * AnimationSpeed;
			foreach (var marker in Markers.OrderBy(m => m.Frame)) {
				var t = marker.Time;
				if ((t > time || (justStarted && t == time)) && t <= to && marker.Action == MarkerAction.Stop) {
					AnimationTime = t;
					StopAnimation();
					return;
				}
			}
			justStarted = false;
			time = to;
			ApplyAnimators();
		}

		void StopAnimation()
		{
			justStarted = false;
			IsRunning = false;
			AnimationStopped?.Invoke();
		}

		// A node's animators are keyed on its parent's timeline.
		void ApplyAnimators()
		{
			foreach (var node in Nodes) {
				node.Animators.Apply(AnimationTime);
			}
		}

		public T DeepCloneFast<T>() where T : Node { return (T)CloneNode(); }
		public T DeepCloneSafe<T>() where T : Node { return (T)CloneNode(); }

		protected virtual Node CloneNode()
		{
			var clone = (Node)MemberwiseClone();
			clone.Parent = null;
			clone.Updating = null;
			clone.Updated = null;
			clone.AnimationStopped = null;
			clone.Tasks = new TaskList();
			clone.Markers = new MarkerCollection(clone);
			foreach (var marker in Markers) {
				clone.Markers.Add(marker.Clone());
			}
			clone.Animators = new AnimatorCollection(clone);
			foreach (var animator in Animators) {
				clone.Animators.Add(animator.Clone());
			}
			clone.Nodes = new NodeList(clone);
			foreach (var node in Nodes) {
				clone.Nodes.Add(node.CloneNode());
			}
			return clone;
		}
	}

	// The children of a node; adding a node unlinks it from its former parent.
	public class NodeList : IEnumerable<Node>
	{
		readonly Node owner;
		readonly List<Node> list = new List<Node>();

		public NodeList(Node owner) { this.owner = owner; }

		public int Count { get { return list.Count; } }
		public Node this[int index] { get { return list[index]; } }
		public void Add(Node node) { Insert(list.Count, node); }
		public void Push(Node node) { Insert(0, node); }
		public int IndexOf(Node node) { return list.IndexOf(node); }
		public Node[] ToArray() { return list.ToArray(); }
		public void Sort(Comparison<Node> comparison) { list.Sort(comparison); }

		public void Insert(int index, Node node)
		{
			if (node.Parent != null) {
				var old = node.Parent.Nodes;
				var i = old.list.IndexOf(node);
				old.list.RemoveAt(i);
				if (old == this && i < index) {
					index--;
				}
			}
			list.Insert(index, node);
			node.Parent = owner;
		}

		public void Remove(Node node)
		{
			list.Remove(node);
			node.Parent = null;
		}

		public void Clear()
		{
			foreach (var node in list) {
				node.Parent = null;
			}
			list.Clear();
		}

		public IEnumerator<Node> GetEnumerator() { return list.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return list.GetEnumerator(); }
	}
}
