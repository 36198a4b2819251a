using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using GARSALIX.Components.PDFEngine.PDFObjects;

namespace App.Tiff
{
	/// <summary>
	/// Decodes an image XObject into a Bitmap through the engine's decoder (App.Forms.ImageDecoder):
	/// 32-bit BGRA, 24-bit BGR rows padded to 4 bytes, or 1-, 4- and 8-bit palette indexes.
	/// </summary>
	internal class ImageDecoder : IDisposable
	{
		private PDFCosObject imageObject;

		internal ImageDecoder(PDFCosObject imageObject)
		{
			this.imageObject = imageObject;
		}

		public void Dispose()
		{
			this.imageObject = null;
		}

		/// <summary>
		/// isMask tells a stencil mask (its set bits are painted, the others are transparent);
		/// status is 0, or the PDFPageRenderingError code when the image cannot be decoded.
		/// </summary>
		internal Bitmap method_11(out bool isMask, bool withMask, out int status)
		{
			isMask = this.imageObject.Dictionary.GetBool("/ImageMask", false);
			status = 0;
			GARSALIX.Components.PDFRender4NET.Images.PDFVisualImage image = null;
			try
			{
				App.Resources.DecodeOptions options = new App.Resources.DecodeOptions();
				options.DecodeForNextGenEngine = true;
				options.DecodeToBgra = true;
				options.AlignStrideTo4Bytes = true;
				image = App.Forms.ImageDecoder.CreateImageWithOptions(this.imageObject, withMask, false, options);
			}
			catch (NotSupportedException)
			{
				status = (int)GARSALIX.Components.PDFRender4NET.Exceptions.PDFPageRenderingError.Jpeg2000;
				return null;
			}
			Compression.Filters.DecodedStreamResult pixels = image != null ? image.ImageStream as Compression.Filters.DecodedStreamResult : null;
			if (pixels == null)
			{
				status = (int)GARSALIX.Components.PDFRender4NET.Exceptions.PDFPageRenderingError.ContentStreamError;
				return null;
			}
			byte[] data = pixels.Strips[0];
			int width = image.Width, height = image.Height;
			PixelFormat format = PixelFormat.Format24bppRgb;
			int stride = (width * 3 + 3) / 4 * 4;
			if (image.Palette == null && data.Length == (long)width * height * 4)
			{
				format = PixelFormat.Format32bppArgb;
				stride = width * 4;
			}
			else if (image.Palette != null || image.IsImageMask)
			{
				int bits = image.IsImageMask ? 1 : image.BitsPerComponent;
				format = bits == 1 ? PixelFormat.Format1bppIndexed : (bits == 4 ? PixelFormat.Format4bppIndexed : PixelFormat.Format8bppIndexed);
				stride = ((width * (bits == 2 ? 8 : bits) + 7) / 8 + 3) / 4 * 4;
			}
			if ((long)stride * height > data.Length)
			{
				status = (int)GARSALIX.Components.PDFRender4NET.Exceptions.PDFPageRenderingError.ContentStreamError;
				return null;
			}
			Bitmap bitmap = new Bitmap(width, height, format);
			BitmapData target = bitmap.LockBits(new Rectangle(0, 0, width, height), ImageLockMode.WriteOnly, format);
			for (int row = 0; row < height; row++)
			{
				Marshal.Copy(data, row * stride, new IntPtr(target.Scan0.ToInt64() + (long)row * target.Stride), Math.Min(stride, Math.Abs(target.Stride)));
			}
			bitmap.UnlockBits(target);
			if (format != PixelFormat.Format24bppRgb && format != PixelFormat.Format32bppArgb)
			{
				ColorPalette palette = bitmap.Palette;
				if (image.IsImageMask)
				{
					palette.Entries[0] = Color.FromArgb(0, 255, 255, 255);
					palette.Entries[1] = Color.Black;
				}
				else
				{
					byte[] entries = image.Palette;
					for (int i = 0; i < palette.Entries.Length && 4 * i + 3 < entries.Length; i++)
					{
						palette.Entries[i] = Color.FromArgb(entries[4 * i + 3], entries[4 * i], entries[4 * i + 1], entries[4 * i + 2]);
					}
				}
				bitmap.Palette = palette;
			}
			return bitmap;
		}
	}
}
