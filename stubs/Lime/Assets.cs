// Stand-in for the Lime engine (headless): the asset bundle is a folder of that name in the working folder (missing: it holds nothing).
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Lime
{
	public abstract class AssetsBundle
	{
		public static AssetsBundle Instance;
		public abstract bool FileExists(string path);
		public abstract Stream OpenFile(string path);
		public abstract IEnumerable<string> EnumerateFiles();
		public Stream OpenFileLocalized(string path) { return OpenFile(path); }
	}

	public class PackedAssetsBundle : AssetsBundle
	{
		readonly string root;
		public PackedAssetsBundle(string path)
		{
			root = System.IO.Path.GetFullPath(path);
		}
		string FullPath(string path) { return System.IO.Path.Combine(root, path.Replace('\\', '/')); }
		public override bool FileExists(string path) { return File.Exists(FullPath(path)); }
		public override Stream OpenFile(string path) { return File.OpenRead(FullPath(path)); }
		public override IEnumerable<string> EnumerateFiles()
		{
			if (!Directory.Exists(root)) {
				return Enumerable.Empty<string>();
			}
			return Directory.EnumerateFiles(root, "*", SearchOption.AllDirectories).Select(f => f.Substring(root.Length + 1).Replace('\\', '/'));
		}
	}
}
