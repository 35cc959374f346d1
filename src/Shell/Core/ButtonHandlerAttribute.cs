/*
 * Marks a method as the click handler for the button named in ButtonName.
 */
using System;

namespace MM6.Shell.Core
{
	[AttributeUsage(AttributeTargets.Method)]
	public class ButtonHandlerAttribute : Attribute
	{
		public string ButtonName { get; protected set; }

		public ButtonHandlerAttribute(string buttonName)
		{
			ButtonName = buttonName;
		}
	}
}
