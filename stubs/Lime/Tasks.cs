// Stand-in for the Lime engine: the task list that runs IEnumerator<object> coroutines on a node's update.
using System.Collections.Generic;
using System.Linq;

namespace Lime
{
	// A task yields: a number (wait that many seconds; 0 or null waits one frame), another IEnumerator<object>
	// (run it, wait for its end), a node (wait until its animation stops) or a List<Node> (wait until all stop).
	public class TaskList
	{
		class Task
		{
			public readonly Stack<IEnumerator<object>> Stack = new Stack<IEnumerator<object>>();
			public float Wait;
			public List<Node> WaitNodes;
		}

		readonly List<Task> tasks = new List<Task>();

		public static TaskList Current { get; private set; }
		public float Delta { get; private set; }
		public int Count { get { return tasks.Count; } }

		public void Add(IEnumerator<object> enumerator)
		{
			var task = new Task();
			task.Stack.Push(enumerator);
			tasks.Add(task);
		}

		public void Stop() { tasks.Clear(); }

		public void Update(float delta)
		{
			var saved = Current;
			Current = this;
			Delta = delta;
			try {
				foreach (var task in tasks.ToArray()) {
					if (tasks.Contains(task) && !Advance(task, delta)) {
						tasks.Remove(task);
					}
				}
			} finally {
				Current = saved;
			}
		}

		// False when the task has ended.
		static bool Advance(Task task, float delta)
		{
			if (task.Wait > 0) {
				task.Wait -= delta;
				if (task.Wait > 0) {
					return true;
				}
			}
			if (task.WaitNodes != null && task.WaitNodes.Any(n => n.IsRunning)) {
				return true;
			}
			task.WaitNodes = null;
			while (task.Stack.Count > 0) {
				var top = task.Stack.Peek();
				if (!top.MoveNext()) {
					task.Stack.Pop();
					continue;
				}
				var value = top.Current;
				if (value is IEnumerator<object>) {
					task.Stack.Push((IEnumerator<object>)value);
					continue;
				}
				if (value is Node) {
					task.WaitNodes = new List<Node> { (Node)value };
				} else if (value is List<Node>) {
					task.WaitNodes = (List<Node>)value;
				} else if (value is float || value is int) {
					task.Wait = System.Convert.ToSingle(value);
				}
				return true;
			}
			return false;
		}
	}
}
