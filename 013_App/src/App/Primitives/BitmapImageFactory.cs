using System;
using System.Drawing;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace GARSALIX.Components.PDFRender4NET
{
	/// <summary>
	/// Bitmap helpers written from their callers: the downscaling of very large 1-bit images in
	/// PageRenderer, and the image XObject of an image stamp in AnnotationAppearance.
	/// </summary>
	internal static class BitmapImageFactory
	{
		/// <summary>A copy shrunk by the factor (at least one pixel on a side).</summary>
		internal static Bitmap Downscale(Bitmap image, double factor)
		{
			return new Bitmap(image, new Size(Math.Max(1, (int)(image.Width / factor)), Math.Max(1, (int)(image.Height / factor))));
		}

		/// <summary>An uncompressed 8-bit DeviceRGB image XObject of the bitmap's pixels.</summary>
		internal static PDFCosObject CreateImageXObject(Bitmap bitmap)
		{
			byte[] samples = new byte[bitmap.Width * bitmap.Height * 3];
			int index = 0;
			for (int y = 0; y < bitmap.Height; y++)
			{
				for (int x = 0; x < bitmap.Width; x++)
				{
					Color color = bitmap.GetPixel(x, y);
					samples[index++] = color.R;
					samples[index++] = color.G;
					samples[index++] = color.B;
				}
			}
			PDFCosObject image = new PDFCosObject();
			image.Dictionary.SetNameValue("/Type", "/XObject");
			image.Dictionary.SetNameValue("/Subtype", "/Image");
			image.Dictionary.SetInt("/Width", bitmap.Width);
			image.Dictionary.SetInt("/Height", bitmap.Height);
			image.Dictionary.SetNameValue("/ColorSpace", "/DeviceRGB");
			image.Dictionary.SetInt("/BitsPerComponent", 8);
			image.Stream = samples;
			return image;
		}
	}
}
