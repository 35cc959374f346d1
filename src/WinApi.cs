/*
 * Exposes user32 calls through P/Invoke: MessageBox shows a dialog and returns an int result, and
 * GetSystemMetrics reads a system measurement by index. Message mirrors the Win32 MSG layout.
 */
using System;
using System.Runtime.InteropServices;

namespace MM6
{
	public static class WinApi
	{
		public struct Message
		{
			public IntPtr handle;
			public uint msg;
			public IntPtr wParam;
			public IntPtr lParam;
			public uint time;
			public System.Drawing.Point p;
		}

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int MessageBox(IntPtr hWnd, String text, String caption, int options);

		[DllImport("user32.dll", CharSet = CharSet.Auto)]
		public static extern int GetSystemMetrics(int nIndex);
	}
}
