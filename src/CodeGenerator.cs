/*
 * Writes generated C# source for a location into a folder tree under the project's MM6.Game\Source
 * directory. GenerateCodeForLocation joins the group folder from GetGroupFolder with a subfolder
 * from GetChapterFolderForLocation, creates any missing folders and writes "<locationId>.cs",
 * overwriting an existing file.
 */
using System.IO;

namespace MM6
{
	public static class CodeGenerator
	{
		public static void GenerateCodeForLocation(string folder, string locationId, string code)
		{
			var rootFolder = GetGroupFolder(folder);
			var chapterFolder = GetChapterFolderForLocation(locationId);
			var pathFolder = rootFolder + "\\" + chapterFolder;

			if (!Directory.Exists(pathFolder)) {
				Directory.CreateDirectory(pathFolder);
			}

			var path = pathFolder + "\\" + locationId + ".cs";
			File.WriteAllText(path, code);
		}

		private static string GetGroupFolder(string folder)
		{
			// Resolved against the process's current working directory, three levels up.
			var projectRoot = Path.GetFullPath("../../..");
			var rootFolder = string.Format("{0}\\MM6.Game\\Source\\", projectRoot);
			var pathFolder = rootFolder + folder;
			if (!Directory.Exists(pathFolder))
			{
				Directory.CreateDirectory(pathFolder);
			}
			return pathFolder;
		}

		private static string GetChapterFolderForLocation(string id)
		{
			var chapterDir = "Monologues";

			if (id.StartsWith("Combine"))
			{
				chapterDir = "CombineTools";
			}

			int chapterNumber;
			// The digit check runs after the Combine check and overrides it. For example,
			// "A12_Room" gives "Chapter_A", while "Combine_Lamp" fails to parse "om" and stays
			// "CombineTools". An id shorter than three characters makes Substring throw.
			if (int.TryParse(id.Substring(1, 2), out chapterNumber))
			{
				chapterDir = "Chapter_" + id.Substring(0, 1);
			}

			return chapterDir;
		}
	}
}
