// Stand-in for the Lime engine (headless): the per-user data folder.
using System.IO;

namespace Lime
{
	public static class Environment
	{
		public static string GetDataDirectory(string companyName, string appName, string appVersion)
		{
			var appData = System.Environment.GetFolderPath(System.Environment.SpecialFolder.ApplicationData);
			var path = Path.Combine(Path.Combine(appData, companyName), Path.Combine(appName, appVersion));
			Directory.CreateDirectory(path);
			return path;
		}
	}
}
