/*
 * Base for windows built from a parsed scene. The constructor puts the frame into the world on the
 * given layer, runs one zero-length update, hooks Update to the frame's Updating event, and binds
 * ButtonHandler-marked methods to the Clicked of named buttons via reflection. Close unlinks the
 * frame.
 */
using Lime;
using Sugar;
using MM6.Shell.Core;
using System.Reflection;
using System.Linq;

namespace MM6.Shell.Core
{
	public class Window
	{
		protected ParsedWidget parsedWidget;
		protected ParsedWidget scene { get { return parsedWidget; } }
		protected ParsedWidget ParsedFrame { get { return parsedWidget; } }
		
		public Window(ParsedWidget parsedFrame, World world, int layer)
		{
			parsedWidget = parsedFrame;
			var frame = (Frame)parsedWidget.Widget;
			frame.Layer = layer;
			frame.IsRunning = true;
			frame.PushToNode(world);
			frame.ExpandToContainer();
			// Runs before Updating is subscribed, so the subclass Update does not receive this
			// initial tick.
			frame.Update(0);
			frame.Updating += Update;

			InitializeButtonHandlers();
		}
		
		public virtual void Close()
		{
			parsedWidget.Widget.Unlink();
		}
		
		protected virtual void Update(float delta)
		{
		}

		private void InitializeButtonHandlers()
		{
			// GetType() gives the runtime type, so handler methods declared in subclasses are
			// found.
			var methods = GetType().GetMethods(
				BindingFlags.Instance | BindingFlags.Static | BindingFlags.Public | BindingFlags.NonPublic);

			var methodsWithAttrs = methods
				.Where(m => m.GetCustomAttributes(typeof(ButtonHandlerAttribute), false).Length > 0)
				.ToArray();

			foreach (var mi in methodsWithAttrs)
			{
				// Each attribute binds one button. Assigning Clicked replaces any earlier handler
				// on that button, and methods are invoked with no arguments, so they must be
				// parameterless.
				var attributes = mi.GetCustomAttributes(typeof(ButtonHandlerAttribute), true);
				foreach (var attr in attributes)
				{
					var ma = (ButtonHandlerAttribute)attr;
					var localMethod = mi;
                    parsedWidget.Widget.Find<Widget>(ma.ButtonName).Clicked = () => localMethod.Invoke(localMethod.IsStatic ? null : this, null);
				}
			}
		}
	}
}
