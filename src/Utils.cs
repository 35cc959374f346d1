/*
 * Collects static helpers for gameplay and tooling: widget-tree queries, plugin-based location
 * checks, reflection over Location subclasses that GetLocationOfTool scans, an XML dump of the
 * world tree, lip-sync movie switching, chapter parsing from location ids, and screen capture by
 * OpenGL readback or by window copy. ExportSceneToLayers renders each textured node of the current
 * location twice, captures the window after each render through SaveScreenShot, writes name lists
 * for an external tool, waits for that tool, then deletes the intermediates.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MM6.Gameplay;
using Lime;
using Kumquat;
using MM6.Gameplay.LocationPlugins;
using System.Reflection;
using MM6.Scenes;
using System.Xml;
using System.Drawing;
using System.Runtime.InteropServices;
using OpenTK.Graphics.OpenGL4;
using System.IO;
using System.Drawing.Imaging;
using System.Threading;
using System.Diagnostics;
using PixelFormat = System.Drawing.Imaging.PixelFormat;

namespace MM6
{
	public static class Utils
	{
		public static List<Item> GetItemsInContainer(Widget container)
		{
			var items = new List<Item>();
			foreach (Item item in container.Descendants<Item>())
			{
				items.Add(item);
			}
			return items;
		}

		/// <summary>
		/// True when the location carries a plugin of this type.
		/// </summary>
		public static bool IsCloseup(Location location)
		{
			CloseupPlugin closeupPlugin;
			return location.TryGetPlugin(out closeupPlugin);
		}

		public static bool IsCombine(Location location)
		{
			CombineLocationPlugin combinePlugin;
			return location.TryGetPlugin(out combinePlugin);
		}

		/// <summary>
		/// Returns the names of every type in this assembly deriving from Location at any depth,
		/// sorted; the class names serve as location ids.
		/// </summary>
		public static List<string> GetAllLocationNames()
		{
			var locationNames = new List<string>();
			var types = Assembly.GetExecutingAssembly().GetTypes();
			var locationTypes = from t in types where t.IsSubclassOf(typeof(Location)) select t;
			foreach (var locationType in locationTypes)
			{
				locationNames.Add(locationType.Name);
			}
			locationNames.Sort();
			return locationNames;
		}

		/// <summary>
		/// Looks the tool's id up in every location; with no break, the last matching name in
		/// sorted order wins, and no match gives an empty string.
		/// </summary>
		public static string GetLocationOfTool(Tool tool)
		{
			string locationName = null;
			var locationNames = GetAllLocationNames();
			foreach (var locationName1 in locationNames)
			{
				var location = The.Game.Locations[locationName1];
				Stone stone = location[tool.Id];
				if (stone != null && stone is Tool)
				{
					locationName = locationName1;
				}
			}
			return locationName ?? "";
		}
		public static void DumpWorld()
		{
			        using (XmlWriter xml = XmlWriter.Create("World.xml"))
			        {
			            xml.WriteStartDocument();
			            DumpWidget(xml, The.World);
			            xml.WriteEndDocument();
			        }
		}
		
		/// <summary>
		/// Writes one element per widget, named by its runtime type and carrying Id and Tag
		/// attributes; only Widget children are followed, so other nodes and their subtrees are
		/// left out.
		/// </summary>
		static void DumpWidget(XmlWriter xml, Widget widget)
		{
			        xml.WriteStartElement(widget.GetType().Name);
			        if (widget.Id != null)
			            xml.WriteAttributeString("Id", widget.Id);
			        if (widget.Tag != null)
			            xml.WriteAttributeString("Tag", widget.Tag);
			        foreach (var child in widget.Nodes.OfType<Widget>())
			        {
			            DumpWidget(xml, child);
			        }
			        xml.WriteEndElement();
		}

		/// <summary>
		/// Every movie except Idle is hidden, apart from the one whose id is lipSyncId, which is
		/// shown with its texture stopped; with no match all of them are hidden, and then
		/// IdleToTalk plays on the head.
		/// </summary>
		public static void StartLipSync(Widget head, string lipSyncId)
		{
			foreach (Movie movie in head.Descendants<Movie>())
			{
				if (movie.Id != "Idle")
				{
					if (movie.Id == lipSyncId)
					{
						movie.Visible = true;
						var texture = (MovieTexture)movie.Texture;
						texture.Stop();
					}
					else
					{
						movie.Visible = false;
					}
				}
			}
			head.Play("IdleToTalk");
		}
		
		/// <summary>
		/// For A03b_Study_Mantel_CU the digits 03 parse, so the letter A is matched against Chapter
		/// names; ids shorter than three characters make Substring throw, and no match returns
		/// Chapter.None.
		/// </summary>
		public static Chapter GetChapter(string locationId)
		{
			Chapter chapter = Chapter.None;
			var digits = locationId.Substring(1, 2);
			int i;
			if (int.TryParse(digits, out i))
			{
				var letter = locationId.Substring(0, 1);
				foreach (var c in Make.ListOfEnum<Chapter>())
				{
					if (c.ToString().Equals(letter))
					{
						chapter = c;
					}
				}
			}
			return chapter;
		}


		public static Bitmap MakeScreenShot()
		{
			// Four bytes per pixel in BGRA order, so a 1024 by 768 window needs 3,145,728 bytes.
			var pixels = new byte[Application.Instance.WindowSize.Width * Application.Instance.WindowSize.Height * 4];
			var intPtr = Marshal.AllocHGlobal(pixels.Length);
			GL.ReadPixels(0, 0, Application.Instance.WindowSize.Width, Application.Instance.WindowSize.Height, OpenTK.Graphics.OpenGL4.PixelFormat.Bgra, PixelType.UnsignedByte, intPtr);
			var error = GL.GetError();
			Marshal.Copy(intPtr, pixels, 0, pixels.Length);
			Marshal.FreeHGlobal(intPtr);
			var bitmap1 = new Bitmap(Application.Instance.WindowSize.Width, Application.Instance.WindowSize.Height);
			var data1 = bitmap1.LockBits(new System.Drawing.Rectangle(0, 0, bitmap1.Width, bitmap1.Height), ImageLockMode.ReadWrite, PixelFormat.Format32bppArgb);
			Marshal.Copy(pixels, 0, data1.Scan0, pixels.Length);
			bitmap1.UnlockBits(data1);
			// OpenGL rows start at the bottom, and Rotate180FlipX amounts to a vertical flip that
			// puts the top row first.
			bitmap1.RotateFlip(RotateFlipType.Rotate180FlipX);
			return bitmap1;
		}
		
		/// <summary>
		/// Mirrors the Win32 RECT layout of four ints that GetWindowRect fills.
		/// </summary>
		struct Rect
		{
			public int left;
			public int top;
			public int right;
			public int bottom;
		}
		
		[StructLayout(LayoutKind.Sequential, CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		struct ShellExecuteInfo
		{
			public int cbSize;
			public uint fMask;
			public IntPtr hwnd;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpVerb;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpFile;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpParameters;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpDirectory;
			public int nShow;
			public IntPtr hInstApp;
			public IntPtr lpIDList;
			[MarshalAs(UnmanagedType.LPTStr)]
			public string lpClass;
			public IntPtr hkeyClass;
			public uint dwHotKey;
			public IntPtr hIcon;
			public IntPtr hProcess;
		}
		
        [DllImport("user32.dll")]
        static extern IntPtr GetWindowRect(IntPtr hWnd, ref Rect rect);
		
		[DllImport("shell32.dll", CharSet = System.Runtime.InteropServices.CharSet.Auto)]
		static extern bool ShellExecuteEx(ref ShellExecuteInfo info);

		[DllImport("kernel32.dll", SetLastError = true)]
		static extern uint WaitForSingleObject(IntPtr hHandle, uint dwMilliseconds);
		
		public static Bitmap MakeWindowScreenShot()
		{
			Process proc = Process.GetCurrentProcess();
			var rect = new Rect();
			// The window rectangle is in screen coordinates, so CopyFromScreen takes whatever is
			// on screen there, including any overlapping window.
			GetWindowRect(proc.MainWindowHandle, ref rect);
			int width = rect.right - rect.left;
			int height = rect.bottom - rect.top;
			Bitmap image = new Bitmap(width, height, PixelFormat.Format32bppArgb);
			Graphics graphics = Graphics.FromImage(image);
			graphics.CopyFromScreen(rect.left, rect.top, 0, 0, new System.Drawing.Size(width, height), CopyPixelOperation.SourceCopy);
			return image;
		}

		public static void ExportSceneToLayers(string directory)
		{
			if (!Directory.Exists(directory))
			{
				Directory.CreateDirectory(directory);
			}
			string baseFileName = null;
			string alphaFileName = null;
			int num = 0;
			var renderChain = new RenderChain();
			The.Game.CurrentLocation.Frame.AddToRenderChain(renderChain);
			// Keeps images, distortion meshes and particle emitters in render-chain order, and
			// then only those with a texture.
			var nodes = from n in renderChain.Enumerate() where n is Lime.Image || n is DistortionMesh || n is ParticleEmitter select n;
			var texturedNodes = from n in nodes where ((n as Widget).Texture != null) select n;
			var baseFileNames = new List<string>();
			var alphaFileNames = new List<string>();
			foreach (var node in texturedNodes)
			{
				var widget = node as Widget;
				var blending = widget.Blending;
				// The silhouette pass is saved to the "_alpha" path and the pass with the original
				// blending to the "_base" path. Same-index entries of baseFileNames and
				// alphaFileNames belong together.
				baseFileName = Path.Combine(directory, string.Format("{0:D3}_{1}_base.png", num, widget.Id ?? "null"));
				// For node 7 with id Door the names are 007_Door_base.png and 007_Door_alpha.png;
				// a null id becomes the text null.
				alphaFileName = Path.Combine(directory, string.Format("{0:D3}_{1}_alpha.png", num, widget.Id ?? "null"));
				baseFileNames.Add(baseFileName);
				alphaFileNames.Add(alphaFileName);
				widget.Blending = Lime.Blending.Alpha;
				widget.Shader = ShaderId.Silhuette;
				widget.Update(0f);
				Renderer.BeginFrame();
				Renderer.ClearRenderTarget(0.0f, 0.0f, 0.0f, 0.0f);
				widget.Render();
				Renderer.EndFrame();
				GameView.Instance.SwapBuffers();
				// The capture copies the screen rather than the back buffer, and it runs 100 ms
				// after the swap.
				Thread.Sleep(100);
				SaveScreenShot(alphaFileName);
				widget.Blending = blending;
				widget.Update(0f);
				Renderer.BeginFrame();
				Renderer.ClearRenderTarget(0.0f, 0.0f, 0.0f, 0.0f);
				widget.Render();
				Renderer.EndFrame();
				GameView.Instance.SwapBuffers();
				Thread.Sleep(100);
				SaveScreenShot(baseFileName);
				++num;
			}
			if (!File.Exists("Tools\\PngWelder.exe"))
				throw new FileNotFoundException("Файл не найден: Tools\\PngWelder.exe");
			
			var resultFileNames = new List<string>();
			foreach (var str in baseFileNames)
			{
				// Replace removes every _base, so 007_Door_base.png becomes 007_Door.png, and a
				// widget id containing _base loses it too.
				resultFileNames.Add(str.Replace("_base", ""));
			}
			
			alphaFileNames.ToFile("alphaNames.txt");
			baseFileNames.ToFile("baseNames.txt");
			resultFileNames.ToFile("resultNames.txt");
			
			// fMask 0x40 is SEE_MASK_NOCLOSEPROCESS, which makes ShellExecuteEx return the process
			// handle in hProcess for the wait below; nShow 5 is SW_SHOW.
			var info = new ShellExecuteInfo()
			{
				 cbSize = Marshal.SizeOf(typeof(ShellExecuteInfo)),
				 fMask = 0x00000040,
				 hwnd = IntPtr.Zero,
				 lpVerb = "",
				 lpFile = "Tools\\PngWelder.exe",
				 lpParameters = "",
				 lpDirectory = null,
				 nShow = 5,
				 hInstApp = IntPtr.Zero
			};
			ShellExecuteEx(ref info);
			// 0xFFFFFFFF is INFINITE, so this blocks until the tool exits.
			WaitForSingleObject(info.hProcess, 0xFFFFFFFF);
			
			// Only the list files and the base and alpha PNGs are deleted.
			File.Delete("alphaNames.txt");
			File.Delete("baseNames.txt");
			File.Delete("resultNames.txt");
			alphaFileNames.ForEach(s => File.Delete(s));
			baseFileNames.ForEach(s => File.Delete(s));
		}
		
		static void SaveScreenShot(string fileName)
		{
			using (var bitmap = Utils.MakeWindowScreenShot())
			{
				// The top-left and bottom-right pixels are set to opaque white before saving.
				bitmap.SetPixel(0, 0, Color.White);
				bitmap.SetPixel(bitmap.Width - 1, bitmap.Height - 1, Color.White);
				bitmap.Save(fileName, ImageFormat.Png);
			}
		}
	}
}
