/*
 * Decodes JPEG 2000 data with the imaging library into an interleaved buffer of 8-bit samples, and
 * optionally into a Bitmap. DecodeSamples reports the image size and the kept component count
 * through its ref parameters. BuildBitmap uses them to pick a pixel format and copy rows.
 * DecodeBitmap wraps BuildBitmap and turns any exception into null.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using Compression.Filters;

namespace App.PdfUtilities
{

	internal class JpxDecoder
	{
		/// <summary>
		/// Decodes a JPEG 2000 stream into a Bitmap.
		/// Returns null when the data cannot be decoded.
		/// </summary>
		internal Bitmap DecodeBitmap(byte[] data, PdfAppearance.ColorSpace colorSpace, bool ignoreAlpha)
		{
			try
			{
				return this.BuildBitmap(new MemoryStream(data), colorSpace, ignoreAlpha);
			}
			catch
			{ }
			return null;
		}

		/// <summary>
		/// Decodes a JPEG 2000 stream into interleaved component samples 
		/// and reports the image width, height and component count.
		/// </summary>
		internal byte[] DecodeSamples(Stream stream, PdfAppearance.ColorSpace colorSpace,
			bool ignoreAlpha, ref int width, ref int height, ref int components)
		{
			DecodedStreamResult strips = new DecodedStreamResult(0, 0);
			BitMiracle.Jpeg2k.LicenseManager.SetLicense("YOUR-LICENSE-KEY", "support@vendor.example");
			BitMiracle.Jpeg2k.J2kOpenOptions settings = new BitMiracle.Jpeg2k.J2kOpenOptions();
			settings.IgnoreColorInformation = true;
			using (BitMiracle.Jpeg2k.J2kImage j2k = new BitMiracle.Jpeg2k.J2kImage(stream, settings))
			{
				BitMiracle.Jpeg2k.J2kDecodingOptions options = new BitMiracle.Jpeg2k.J2kDecodingOptions() { UpsampleComponents = true };
				components = j2k.ComponentsInfo.Count;
				switch (j2k.ColorSpace)
				{
					case BitMiracle.Jpeg2k.J2kColorSpace.Srgb:
						// When alpha is ignored, the trailing extra channel is dropped (RGB 4 to
						// 3, gray 2 to 1, CMYK 5 to 4), since only the first components channels
						// are read below.
						if (components == 4 & ignoreAlpha)
						{
							components = 3;
						}
						break;

					case BitMiracle.Jpeg2k.J2kColorSpace.Gray:
						if (components == 2 & ignoreAlpha)
						{
							components = 1;
						}
						break;

					case BitMiracle.Jpeg2k.J2kColorSpace.Cmyk:
						if (components == 5 & ignoreAlpha)
						{
							components = 4;
						}
						break;
				}
				// When the caller's size differs or no strips exist yet, width and height are
				// replaced by the image's own. The strips are then rebuilt at width × components
				// bytes per row.
				if ((width != j2k.Width) || (height != j2k.Height) || strips.Length == 0)
				{
					width = j2k.Width;
					height = j2k.Height;
					DecodedStreamResult tmp = new DecodedStreamResult(width * components, height);
					strips.SetStrips(width * components, height, tmp.Strips);
				}
				try
				{
					BitMiracle.Jpeg2k.J2kImageData imageData = j2k.Decode(options);

					BitMiracle.Jpeg2k.J2kPixels[] lineData = new BitMiracle.Jpeg2k.J2kPixels[components];
					for (int i = 0; i < lineData.Length; i++)
					{
						lineData[i] = imageData.Components[i].GetPixels();
					}
					// rows is the sample count of the first component. Each sample index is one
					// pixel, written as consecutive component bytes, so pixel p starts at p ×
					// components.
					int rows = lineData[0].Count;
					int col;

					byte[] strip = strips.Strips[0];

					int counter = 0;

					for (int row = 0; row < rows; row++)
					{
						for (col = 0; col < lineData.Length; col++)
						{
							// The byte cast keeps only the low 8 bits of each sample.
							strip[counter++] = (byte)lineData[col][row];
						}
					}
				}
				catch
				{ }
				// A decoding failure is swallowed, leaving whatever was written; the length is
				// then grown to cover every component the file declares.
				if (strips.Length < width * height * j2k.ComponentsInfo.Count)
				{
					strips.SetLength(width * height * j2k.ComponentsInfo.Count);
				}
				strips.Position = 0;
			}
			return strips.Strips[0];
		}


		/// <summary>
		/// Decodes a JPEG 2000 stream and copies the samples into a new Bitmap.
		/// </summary>
		/// <returns>A decoded Bitmap.</returns>
		internal Bitmap BuildBitmap(Stream stream, PdfAppearance.ColorSpace colorSpace, bool ignoreAlpha)
		{
			int width = 0;
			int height = 0;
			int components = 0;
			// true is passed for ignoreAlpha, so trailing alpha channels are already dropped when
			// the format is chosen.
			byte[] map = DecodeSamples(stream, colorSpace, true, ref width, ref height, ref components);

			PixelFormat pf = PixelFormat.Format24bppRgb;

			switch (components)
			{
				case 1:
					pf = PixelFormat.Format8bppIndexed;
					break;
				case 3:
					pf = PixelFormat.Format24bppRgb;
					break;
				case 4:
					pf = PixelFormat.Format32bppArgb;
					break;
				default:
					// Counts other than 1, 3 and 4 throw, which DecodeBitmap turns into null.
					throw new System.ApplicationException("Unsupported PixelFormat.  " + components.ToString() + " components.");
			}

			Bitmap image = new Bitmap(width, height, pf);
			BitmapData bitmapdata = image.LockBits(new Rectangle(0, 0, width, height),
				ImageLockMode.WriteOnly, pf);
			// Rows are copied one at a time because the Bitmap stride is padded to a multiple of 4
			// bytes: width 5 with 3 components gives 15 source bytes per row into a 16-byte
			// stride.
			int rowBytes = width * components;
			for (int y = 0; y < height; y++)
			{
				Marshal.Copy(map, y * rowBytes, new IntPtr(bitmapdata.Scan0.ToInt64() + (long)y * bitmapdata.Stride), rowBytes);
			}
			image.UnlockBits(bitmapdata);
			if (pf == PixelFormat.Format8bppIndexed)
			{
				ColorPalette pal = image.Palette;
				// A gray ramp makes each 8-bit index equal its gray level.
				for (int i = 0; i < pal.Entries.Length; ++i)
					pal.Entries[i] = Color.FromArgb(i, i, i);
				image.Palette = pal;
			}
			return image;
		}
	}
}
