// Stand-in for the Lime engine (headless): the asset bundle is a folder of that name in the working folder (missing: it holds nothing).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lime
{
	public class AssetsBundle
	{
		public static AssetsBundle Instance;
		readonly string root;
		protected AssetsBundle(string path) { root = System.IO.Path.GetFullPath(path); }
		string FullPath(string path) { return System.IO.Path.Combine(root, path.Replace('\\', '/')); }
		public bool FileExists(string path) { return File.Exists(FullPath(path)); }
		public Stream OpenFile(string path) { return File.OpenRead(FullPath(path)); }
		public Stream OpenFileLocalized(string path) { return OpenFile(path); }
		public IEnumerable<string> EnumerateFiles()
		{
			if (!Directory.Exists(root)) {
				return Enumerable.Empty<string>();
			}
			return Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).Select(f => f.Substring(root.Length + 1).Replace('\\', '/'));
		}
	}

	public class PackedAssetsBundle : AssetsBundle
	{
		public PackedAssetsBundle(string path) : base(path) { }
	}
}
