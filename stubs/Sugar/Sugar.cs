// Replacement for the Sugar library.
namespace Sugar
{
	public class Workflow { }
	public class TaskResult<T> { }
	public static class Extensions { }
}
namespace Sugar.Input { /* The game names this namespace only in using directives. */ public static class InputNamespace { } }
namespace Sugar.Logic { /* The game names this namespace only in using directives. */ public static class LogicNamespace { } }
namespace Sugar.Common { /* The game names this namespace only in using directives. */ public static class CommonNamespace { } }
namespace Sugar.Scripting { /* The game names this namespace only in using directives. */ public static class ScriptingNamespace { } }
namespace Sugar.Graphics { /* The game names this namespace only in using directives. */ public static class GraphicsNamespace { } }
namespace Sugar.Events { /* The game names this namespace only in using directives. */ public static class EventsNamespace { } }
namespace Sugar.Collections { /* The game names this namespace only in using directives. */ public static class CollectionsNamespace { } }
namespace Sugar.Audio { /* The game names this namespace only in using directives. */ public static class AudioNamespace { } }
