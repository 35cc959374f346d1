// Stand-in for Tools\PngWelder.exe, the outside program that Utils.ExportSceneToLayers starts: line for line of
// baseNames.txt, alphaNames.txt and resultNames.txt in the working folder, it welds the two passes of a widget into
// the result PNG. The base pass (the widget's own blending) gives the colours, the silhouette pass its alpha (the
// silhouette's brightness); both were drawn over black, so the colours are divided by that alpha.
using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;

static class PngWelder
{
	static void Main()
	{
		var baseNames = File.ReadAllLines("baseNames.txt");
		var alphaNames = File.ReadAllLines("alphaNames.txt");
		var resultNames = File.ReadAllLines("resultNames.txt");
		for (var i = 0; i < resultNames.Length; i++) {
			using (var colours = new Bitmap(baseNames[i]))
			using (var silhouette = new Bitmap(alphaNames[i]))
			using (var result = new Bitmap(colours.Width, colours.Height, PixelFormat.Format32bppArgb)) {
				for (var y = 0; y < result.Height; y++) {
					for (var x = 0; x < result.Width; x++) {
						var c = colours.GetPixel(x, y);
						var s = silhouette.GetPixel(x, y);
						var alpha = (s.R + s.G + s.B) / 3;
						result.SetPixel(x, y, Color.FromArgb(alpha, Unblend(c.R, alpha), Unblend(c.G, alpha), Unblend(c.B, alpha)));
					}
				}
				result.Save(resultNames[i], ImageFormat.Png);
			}
		}
	}

	static int Unblend(int value, int alpha)
	{
		return alpha == 0 ? 0 : Math.Min(255, value * 255 / alpha);
	}
}
