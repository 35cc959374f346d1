// Stand-in for the GL context of Lime's game window (headless): OpenTK's GL reads a framebuffer that nothing draws into.
using System;
using System.Runtime.InteropServices;
using OpenTK;
using OpenTK.Graphics;

namespace Lime
{
	static class HeadlessGL
	{
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate void ReadPixelsFunc(int x, int y, int width, int height, int format, int type, IntPtr pixels);
		[UnmanagedFunctionPointer(CallingConvention.Cdecl)]
		delegate int GetErrorFunc();

		static readonly ReadPixelsFunc readPixels = ReadPixels;
		static readonly GetErrorFunc getError = () => 0;
		static GraphicsContext context;

		// Makes the context current for OpenTK's GL with the functions the game calls (glReadPixels, glGetError).
		public static void MakeCurrent()
		{
			var handle = new ContextHandle(new IntPtr(1));
			context = new GraphicsContext(handle, name =>
				name == "glReadPixels" ? Marshal.GetFunctionPointerForDelegate(readPixels) :
				name == "glGetError" ? Marshal.GetFunctionPointerForDelegate(getError) : IntPtr.Zero, () => handle);
		}

		// Nothing is drawn, so every pixel reads as zero; the game reads four bytes a pixel (BGRA).
		static void ReadPixels(int x, int y, int width, int height, int format, int type, IntPtr pixels)
		{
			Marshal.Copy(new byte[width * height * 4], 0, pixels, width * height * 4);
		}
	}
}
