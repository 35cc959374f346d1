// Replacement for the Sugar library: the Workflow coroutine runner, TaskResult and small extensions.
using System;
using System.Collections.Generic;
using Lime;

namespace Sugar
{
	// Runs IEnumerator<object> tasks on each Update; the yield forms are those of Lime.TaskList.
	public class Workflow
	{
		readonly TaskList tasks = new TaskList();

		public int TaskCount { get { return tasks.Count; } }
		public void Add(IEnumerator<object> task) { tasks.Add(task); }
		public void Update(float delta) { tasks.Update(delta); }
		public void StopTasks() { tasks.Stop(); }
	}

	// Carries a value out of a task that the caller yields.
	public class TaskResult<T>
	{
		public T Value;
	}

	public static class Extensions
	{
		public static string Format(this string format, params object[] args) { return string.Format(format, args); }
		public static void SafeInvoke(this Action action) { action?.Invoke(); }
		public static void SafeInvoke<T>(this Action<T> action, T arg) { action?.Invoke(arg); }
	}
}
// The game names these namespaces only in using directives.
namespace Sugar.Input { public static class InputNamespace { } }
namespace Sugar.Logic { public static class LogicNamespace { } }
namespace Sugar.Common { public static class CommonNamespace { } }
namespace Sugar.Scripting { public static class ScriptingNamespace { } }
namespace Sugar.Graphics { public static class GraphicsNamespace { } }
namespace Sugar.Events { public static class EventsNamespace { } }
namespace Sugar.Collections { public static class CollectionsNamespace { } }
namespace Sugar.Audio { public static class AudioNamespace { } }
