/*
 * Base class for scene checks. Subclasses run over scenes from EnumerateScenes and collect
 * messages through AddErrorMessage; Run then succeeds only while no message has been added.
 */
using System;
using System.Collections.Generic;
using Lime;


namespace MM6.Tests
{
	public abstract class Test
	{
		/// <summary>
		/// Stays null until the first message is added, so a null list means the test passed.
		/// </summary>
		private List<string> errorMessages;

		public string Name
		{
			get
			{
				return GetName();
			}
		}

		public List<string> ErrorMessages
		{
			get
			{
				return errorMessages;
			}
		}

		public abstract bool Run();

		protected abstract string GetName();

		protected void AddErrorMessage(string format, params object[] arg)
		{
			AddErrorMessage(string.Format(format, arg));
		}

		protected void AddErrorMessage(string message)
		{
			if (errorMessages == null)
			{
				errorMessages = new List<string>();
			}

			errorMessages.Add(message);
		}

		/// <summary>
		/// Lazily builds a new Frame for each ".scene" file in the bundle, so every enumeration
		/// reloads the scenes and changes made during a check do not persist.
		/// </summary>
		protected IEnumerable<Frame> EnumerateScenes()
		{
			foreach (string fileName in AssetsBundle.Instance.EnumerateFiles())
			{
				if (fileName.EndsWith(".scene"))
				{
					Frame scene = new Frame(fileName);
					yield return scene;
				}
			}
		}
	}
}
