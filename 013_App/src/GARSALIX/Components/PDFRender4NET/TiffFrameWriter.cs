using System;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Runtime.InteropServices;
using BitMiracle.LibTiff.Classic;
using TiffCompression = BitMiracle.LibTiff.Classic.Compression;

namespace GARSALIX.Components.PDFRender4NET
{
	/// <summary>
	/// Writes page images as the frames of one TIFF file through LibTiff.NET, with the compressions
	/// PDFFile asks GDI+ for: LZW for colour, CCITT group 4 for black and white. Used where GDI+ has
	/// no multi-frame or CCITT encoder (libgdiplus, under Mono).
	/// </summary>
	internal static class TiffFrameWriter
	{
		internal static readonly bool Needed = Type.GetType("Mono.Runtime") != null;

		internal static void Write(Stream stream, int pageCount, Func<int, Bitmap> renderPage, bool blackAndWhite)
		{
			Tiff tiff = Tiff.ClientOpen("pages", "w", stream, new TiffStreamAdapter(stream));
			for (int i = 0; i < pageCount; i++)
			{
				using (Bitmap page = renderPage(i))
				{
					PixelFormat format = blackAndWhite ? PixelFormat.Format1bppIndexed : PixelFormat.Format24bppRgb;
					tiff.SetField(TiffTag.SUBFILETYPE, FileType.PAGE);
					tiff.SetField(TiffTag.PAGENUMBER, i, pageCount);
					tiff.SetField(TiffTag.IMAGEWIDTH, page.Width);
					tiff.SetField(TiffTag.IMAGELENGTH, page.Height);
					tiff.SetField(TiffTag.ROWSPERSTRIP, page.Height);
					tiff.SetField(TiffTag.XRESOLUTION, page.HorizontalResolution);
					tiff.SetField(TiffTag.YRESOLUTION, page.VerticalResolution);
					tiff.SetField(TiffTag.RESOLUTIONUNIT, ResUnit.INCH);
					tiff.SetField(TiffTag.PLANARCONFIG, PlanarConfig.CONTIG);
					tiff.SetField(TiffTag.SAMPLESPERPIXEL, blackAndWhite ? 1 : 3);
					tiff.SetField(TiffTag.BITSPERSAMPLE, blackAndWhite ? 1 : 8);
					tiff.SetField(TiffTag.COMPRESSION, blackAndWhite ? TiffCompression.CCITTFAX4 : TiffCompression.LZW);
					tiff.SetField(TiffTag.PHOTOMETRIC, !blackAndWhite ? Photometric.RGB : (page.Palette.Entries[0].GetBrightness() < 0.5f ? Photometric.MINISBLACK : Photometric.MINISWHITE));
					BitmapData pixels = page.LockBits(new Rectangle(0, 0, page.Width, page.Height), ImageLockMode.ReadOnly, format);
					byte[] row = new byte[Math.Abs(pixels.Stride)];
					for (int y = 0; y < page.Height; y++)
					{
						Marshal.Copy(new IntPtr(pixels.Scan0.ToInt64() + (long)y * pixels.Stride), row, 0, row.Length);
						// GDI+ rows are blue, green, red; TIFF RGB wants red first.
						for (int x = 0; !blackAndWhite && x < page.Width * 3; x += 3)
						{
							byte blue = row[x];
							row[x] = row[x + 2];
							row[x + 2] = blue;
						}
						tiff.WriteScanline(row, y);
					}
					page.UnlockBits(pixels);
					tiff.WriteDirectory();
				}
			}
			tiff.Close();
		}
	}
}
