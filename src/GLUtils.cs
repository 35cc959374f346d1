/*
 * Wraps OpenTK immediate-mode GL calls. It compiles sources as fragment shaders and links them
 * into a program, feeds vertex arrays with two texture-coordinate sets and a colour, reads size
 * and pixels back from 2D textures into GDI+ bitmaps, and builds a framebuffer whose colour
 * attachment is a new texture. Several helpers act on whatever texture is bound to Texture2D on
 * the active unit. GetTextureSize and ExportTextureToBitmap therefore bind their texture to unit 0
 * first and leave that binding in place. SetRenderTarget likewise leaves its framebuffer bound, so
 * later drawing goes into the returned texture.
 */
using System;
using OpenTK.Graphics.OpenGL;
using OpenTK;
using OpenTK.Graphics;
using System.Drawing;

namespace MM6
{
	public static class GLUtils
	{
		public static int CreateShader(string source)
		{
			if (source == null)
				throw new ArgumentNullException ("source");
						
			// Every source is compiled as a fragment shader, whatever stage it was written for.
			int shaderId = GL.CreateShader (ShaderType.FragmentShader);
			GL.ShaderSource(shaderId, source);
			GL.CompileShader(shaderId);
			int[] result = new int[1];
			// CompileStatus reads 0 on failure; the driver's info log then becomes the exception
			// message.
			GL.GetShader(shaderId, ShaderParameter.CompileStatus, result);
			if (result[0] == 0)
			{
				throw new GraphicsException(GetCompileLog(shaderId));
			}
			
			return shaderId;
		}

		/// <summary>
		/// Each source goes through CreateShader and is attached before linking, so a compile error
		/// aborts the whole call with GraphicsException.
		/// </summary>
		public static int CreateShaderProgram(params string[] source)
		{
			if (source.Length <= 0)
				throw new ArgumentException("Количество аргументов должно быть как минимум 1");

			int[] shaderArray = new int[source.Length];
			int programId = GL.CreateProgram();
			for (int i = 0; i < source.Length; i++)
			{
				shaderArray[i] = CreateShader(source[i]);
				GL.AttachShader(programId, shaderArray[i]);
			}
			
			GL.LinkProgram(programId);
			// Deleting attached shaders only flags them in GL; they stay alive while attached, so
			// the linked program remains usable.
			for (int i = 0; i < source.Length; i++)
			{
				GL.DeleteShader(shaderArray[i]);
			}
			return programId;
		}

		/// <summary>
		/// Issues per-vertex attributes only, so the caller must wrap it in GL.Begin/GL.End.
		/// Texture coordinates and colour are set before Vertex2 because Vertex2 emits the vertex
		/// with the current attributes.
		/// </summary>
		public static void DrawFigure(Vertex[] vertices)
		{
			for (int i = 0; i < vertices.Length; i++)
			{
				GL.MultiTexCoord2(TextureUnit.Texture0, vertices[i].UV1.X, vertices[i].UV1.Y);
				GL.MultiTexCoord2(TextureUnit.Texture1, vertices[i].UV2.X, vertices[i].UV2.Y);
				GL.Color4(vertices[i].Color);
				GL.Vertex2(vertices[i].Pos);
			}
		}

		public struct Vertex
		{
		    public Vector2 Pos;
		    public Vector2 UV1;
		    public Vector2 UV2;
		    public Color4 Color;

		    /// <summary>
		    /// The same u,v goes into both UV1 and UV2, so both texture units sample with identical
		    /// coordinates.
		    /// </summary>
		    public Vertex(float x, float y, float u, float v, System.Drawing.Color color)
		    {
		        Pos = new Vector2(x, y);
		        UV1 = new Vector2(u, v);
		        UV2 = new Vector2(u, v);
		        // The explicit conversion maps System.Drawing's 0–255 channels to Color4's 0–1
		        // floats.
		        Color = (Color4)color;
		    }
		}

		/// <summary>
		/// Queries mip level 0 of the texture currently bound to Texture2D, so the caller must bind
		/// first.
		/// </summary>
		public static Size GetCurrentTextureSize()
		{
			int width;
			int height;
			GL.GetTexLevelParameter(
				TextureTarget.Texture2D,
				0,
				GetTextureParameter.TextureWidth, 
				out width);
			GL.GetTexLevelParameter(
				TextureTarget.Texture2D, 
				0, 
				GetTextureParameter.TextureHeight,
				out height);

			return new Size(width, height);
		}

		public static Size GetTextureSize(int texture)
		{
			GL.ActiveTexture(TextureUnit.Texture0);
			GL.BindTexture(TextureTarget.Texture2D, texture);
			return GetCurrentTextureSize();
		}

		public static System.Drawing.Bitmap ExportTextureToBitmap(int texture)
		{
			GL.ActiveTexture(TextureUnit.Texture0);
			GL.BindTexture(TextureTarget.Texture2D, texture);

			// get the current texture size
			Size size = GetCurrentTextureSize();
			// Four bytes per pixel to match Bgra/UnsignedByte; for example, a 256x128 texture
			// needs 131072 bytes.
			byte[] rawOut = new byte[size.Width * size.Height * 4];
			// Bgra byte order matches the in-memory layout of Format32bppArgb on little-endian
			// machines, so the bytes are copied in one block without swapping channels.
			GL.GetTexImage(TextureTarget.Texture2D, 0, PixelFormat.Bgra, PixelType.UnsignedByte, rawOut);
			System.Drawing.Bitmap bitmapOut = new System.Drawing.Bitmap(size.Width, size.Height);
			System.Drawing.Imaging.BitmapData dataOut = bitmapOut.LockBits(new System.Drawing.Rectangle(0, 0, bitmapOut.Width, bitmapOut.Height),
				System.Drawing.Imaging.ImageLockMode.WriteOnly, System.Drawing.Imaging.PixelFormat.Format32bppArgb);
			System.Runtime.InteropServices.Marshal.Copy(rawOut, 0, dataOut.Scan0, rawOut.Length);
			bitmapOut.UnlockBits(dataOut);
			
			return bitmapOut;
		}

		/// <summary>
		/// textureSlot is a texture unit index (1 for Texture1), not a texture id. Uniform1 applies
		/// to the program currently in use, so shaderProgram must be active.
		/// </summary>
		public static void PassTextureToShader(string name, int textureSlot, int shaderProgram)
		{
			int location = GL.GetUniformLocation(shaderProgram, name);
			GL.Uniform1(location, textureSlot);
		}

		public static int SetRenderTarget(int width, int height, int frameBuffer = -1)
		{
			// -1 means create a new framebuffer; passing an existing one replaces its colour
			// attachment.
			if (frameBuffer == -1)
				frameBuffer = GL.GenFramebuffer();

			int texture = GL.GenTexture();
			GL.BindTexture(TextureTarget.Texture2D, texture);
			// The default min filter expects mipmaps, but only level 0 is allocated, so Linear is
			// set to keep the texture complete.
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMinFilter, (int)TextureMinFilter.Linear);
			GL.TexParameter(TextureTarget.Texture2D, TextureParameterName.TextureMagFilter, (int)TextureMagFilter.Linear);

			// IntPtr.Zero allocates storage without initial pixel data.
			GL.TexImage2D(
				TextureTarget.Texture2D,
				0,
				PixelInternalFormat.Rgba,
				width, height,
				0,
				PixelFormat.Rgba,
				PixelType.UnsignedByte,
				IntPtr.Zero);

			GL.BindFramebuffer(FramebufferTarget.Framebuffer, frameBuffer);

			GL.FramebufferTexture2D(
				FramebufferTarget.Framebuffer,
				FramebufferAttachment.ColorAttachment0,
				TextureTarget.Texture2D,
				texture,
				0);

			// The framebuffer stays bound whether or not this check passes.
			if (GL.CheckFramebufferStatus(FramebufferTarget.Framebuffer) != FramebufferErrorCode.FramebufferComplete)
				throw new GraphicsException("Failed to create render texture. Framebuffer is incomplete.");

			return texture;
		}

		public static Vertex[] CreateQuadVertices(int width, int height)
		{
			return new Vertex[]{
				new Vertex(0, 0, 0, 0, Color.White),
				new Vertex(width, 0, 1, 0, Color.White),
				new Vertex(width, height, 1, 1, Color.White),
				new Vertex(0, height, 0, 1, Color.White)};
		}
		
		/// <summary>
		/// Returns an empty string when the driver reports a zero-length log.
		/// </summary>
		static string GetCompileLog(int shaderId)
		{
			int[] result = new int[1];
			int length;
			String infoLog;
			GL.GetShader(shaderId, ShaderParameter.InfoLogLength, result);
			length = result[0];
			if (length > 0)
			{
				infoLog = GL.GetShaderInfoLog(shaderId);
				return infoLog;
			}
			return "";
		}
	}
	
}
