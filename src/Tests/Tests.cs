/*
 * Discovers every Test subclass in the executing assembly by reflection, runs each, prints a green
 * "[+]" or red "[-]" line per test with its error messages, and ends with the total and the number
 * failed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace MM6.Tests
{
	public static class Tests
	{
		public static void RunAll()
		{
			WriteLine("Testing started.");
			WriteLine("-");

			int failCount = 0;
			var tests = GetTestsList();
			foreach (var test in tests)
			{
				if (!RunTest(test))
					failCount++;
			}

			WriteLine("-");
			Write(string.Format("{0} tests complete. ", tests.Count));

			if (failCount == 0)
				WriteLine("Everything OK.", ConsoleColor.Green);
			else
				WriteLine(string.Format("{0} FAILED.", failCount), ConsoleColor.Red);
		}

		static bool RunTest(Test test)
		{
			var isPassed = test.Run();
			if (isPassed)
			{
				Write("[+]", ConsoleColor.Green);
				WriteLine(test.Name);
			}
			else
			{
				Write("[-]", ConsoleColor.Red);
				WriteLine(test.Name);
				foreach (var error in test.ErrorMessages)
					WriteLine("  " + error);
			}
			return isPassed;
		}

		static List<Test> GetTestsList()
		{
			var tests = new List<Test>();
			var types = Assembly.GetExecutingAssembly().GetTypes();
			// IsSubclassOf excludes Test itself but includes indirect subclasses.
			var testTypes = types.Where(t => t.IsSubclassOf(typeof(Test)));
			foreach (var testType in testTypes)
			{
				// Each test type needs a public parameterless constructor; otherwise
				// GetConstructor returns null and the call throws.
				tests.Add(testType.GetConstructor(Type.EmptyTypes).Invoke(null) as Test);
			}
			return tests;
		}

		private static void Write(string message, ConsoleColor color = ConsoleColor.White)
		{
			Console.ForegroundColor = color;
			Console.Write(message);
			// The colour is reset to white rather than to whatever it was before.
			Console.ForegroundColor = ConsoleColor.White;
		}

		private static void WriteLine(string message, ConsoleColor color = ConsoleColor.White)
		{
			Write(message + "\n", color);
		}
	}
}
