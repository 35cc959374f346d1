// Stand-in for the Lime engine (headless): localization dictionary and look-up.
using System.Collections.Generic;
using System.IO;

namespace Lime
{
	// Dictionary text format: a line "[key]" starts an entry; the lines after it, up to the next "[key]" line, are its text.
	public class LocalizationDictionary
	{
		readonly Dictionary<string, string> texts = new Dictionary<string, string>();
		public bool TryGetText(string key, out string text) { return texts.TryGetValue(key, out text); }
		public void ReadFromStream(Stream stream)
		{
			var reader = new StreamReader(stream);
			string key = null;
			var lines = new List<string>();
			for (var line = reader.ReadLine(); ; line = reader.ReadLine()) {
				var isKey = line != null && line.Length > 2 && line[0] == '[' && line.TrimEnd().EndsWith("]");
				if (line == null || isKey) {
					if (key != null) {
						texts[key] = string.Join("\n", lines).TrimEnd('\n');
					}
					if (line == null) {
						break;
					}
					key = line.Trim().Substring(1, line.Trim().Length - 2);
					lines.Clear();
				} else if (key != null) {
					lines.Add(line);
				}
			}
		}
	}

	public static class Localization
	{
		public static bool UseNumericKeys;
		public static LocalizationDictionary Dictionary = new LocalizationDictionary();

		// "[key]text" (numeric keys) is looked up by key, else "text" is given; a plain text is looked up whole.
		public static string GetString(string text)
		{
			if (string.IsNullOrEmpty(text)) {
				return text;
			}
			string key = text, fallback = text, result;
			var end = text.IndexOf(']');
			if (UseNumericKeys && text[0] == '[' && end > 0) {
				key = text.Substring(1, end - 1);
				fallback = text.Substring(end + 1);
			}
			return Dictionary.TryGetText(key, out result) ? result : fallback;
		}
	}
}
