/*
 * Turns arguments of the form "--<FlagName>" into CommandLineFlag values and answers whether a
 * flag is present. The IsSet extension reads the instance held by The.Application. Unknown
 * arguments are reported on the console and not stored.
 */
using System;
using System.Collections.Generic;

namespace MM6
{
	public static class CommandLineFlagExtensions
	{
		public static bool IsSet(this CommandLineFlag flag)
		{
			return The.Application.CommandLineFlags[flag];
		}
	}

	public class CommandLineFlags
	{
		private List<CommandLineFlag> flags = new List<CommandLineFlag>();

		public bool this[CommandLineFlag flag]
		{
			get { return flags.Contains(flag); }
		}

		public CommandLineFlags(string[] args)
		{
			foreach (var arg in args)
			{
				Set(arg);
			}
		}

		public void Set(string arg)
		{
			var isValid = false;
			var parsedFlag = CommandLineFlag.DebugInfo;
			// Matching is an exact, case-sensitive comparison with each enum name. DebugInfo is
			// only a placeholder and is used only when a match was found.
			foreach (CommandLineFlag flag in Enum.GetValues(typeof(CommandLineFlag)))
			{
				if (arg == "--" + flag.ToString())
				{
					isValid = true;
					parsedFlag = flag;
				}
			}

			if (isValid)
			{
				// A repeated argument is added again; the indexer only checks Contains, so
				// duplicates are harmless.
				flags.Add(parsedFlag);
			}
			else
			{
				Console.WriteLine("WARNING! Unknown command line argument: " + arg);
			}
		}
	}
}
