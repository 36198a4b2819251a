/*
 * Holds raw CCITT fax-compressed data with its size, coding flags and resolution, and turns it
 * into a 1-bit black-and-white Bitmap. DecodeToBitmap first runs CcittDecoder, pads each row to
 * GDI+'s 4-byte stride and copies the rows into a 1bpp indexed bitmap. If decoding throws
 * DecodeException or IndexOutOfRangeException, it instead wraps the data in a minimal TIFF via
 * WriteTiff, lets GDI+ decode that, and copies the pixels into a fresh bitmap. All properties must
 * be set before either method is called.
 */
using System;
using System.Drawing;
using System.IO;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;
using ColorModels;
using App.Pdf.PageMerging;
using App.Primitives;

namespace Imaging.Tiff
{
	internal class TiffImage
	{
		private byte[] imageData;

		private int imageWidth;

		private int imageHeight;

		private ErrorCode compression;

		private bool isReversed;

		private bool encodedByteAlign;

		private bool endOfLine;

		private bool endOfBlock;

		private int xResolution;

		private int yResolution;

		public byte[] ImageData
		{
			get
			{
				return this.imageData;
			}
			set
			{
				this.imageData = value;
			}
		}

		public int ImageWidth
		{
			get
			{
				return this.imageWidth;
			}
			set
			{
				this.imageWidth = value;
			}
		}

		public int ImageHeight
		{
			get
			{
				return this.imageHeight;
			}
			set
			{
				this.imageHeight = value;
			}
		}

		public ErrorCode Compression
		{
			get
			{
				return this.compression;
			}
			set
			{
				this.compression = value;
			}
		}

		public bool IsReversed
		{
			get
			{
				return this.isReversed;
			}
			set
			{
				this.isReversed = value;
			}
		}

		internal bool EncodedByteAlign
		{
			get
			{
				return this.encodedByteAlign;
			}
			set
			{
				this.encodedByteAlign = value;
			}
		}

		internal bool EndOfLine
		{
			get
			{
				return this.endOfLine;
			}
			set
			{
				this.endOfLine = value;
			}
		}

		internal bool EndOfBlock
		{
			get
			{
				return this.endOfBlock;
			}
			set
			{
				this.endOfBlock = value;
			}
		}

		public int XResolution
		{
			get
			{
				return this.xResolution;
			}
			set
			{
				this.xResolution = value;
			}
		}

		public int YResolution
		{
			get
			{
				return this.yResolution;
			}
			set
			{
				this.yResolution = value;
			}
		}

		/// <summary>
		/// ErrorCode.Ok makes WriteTiff choose T4 compression; 96 dpi is the default resolution.
		/// </summary>
		public TiffImage()
		{
			this.compression = ErrorCode.Ok;
			this.xResolution = 96;
			this.yResolution = 96;
		}

		public Bitmap DecodeToBitmap(MemoryStream stream)
		{
			// Rejects sizes whose 4-byte-aligned buffer would exceed int.MaxValue, computed in
			// long to avoid overflow; e.g. width 100 gives (131/32)*4 = 16 bytes per row.
			if (this.imageWidth <= 0 || this.imageHeight <= 0 || ((long)this.imageWidth + 31) / 32 * 4 * this.imageHeight > int.MaxValue)
			{
				throw new ArgumentException("Invalid image dimensions.");
			}
			Bitmap bitmap = null;
			try
			{
				CcittDecoder decoder = new CcittDecoder(this.imageData, (int)this.compression, this.endOfLine, this.encodedByteAlign, this.imageWidth, this.imageHeight, this.endOfBlock, this.isReversed);
				byte[] pixels = decoder.Decode();
				// For width 100, rowBytes is 13 and stride rounds up to 16.
				int rowBytes = (this.imageWidth + 7) / 8;
				int stride = (rowBytes + 3) / 4 * 4;
				if (pixels == null || pixels.Length < rowBytes * this.imageHeight)
				{
					throw new DecodeException("Decoded image data is shorter than expected.");
				}
				if (stride != rowBytes / 4)
				{
					// Each tightly packed row is copied to the start of a stride-sized row,
					// leaving the pad bytes zero.
					byte[] padded = new byte[stride * this.imageHeight];
					for (int row = 0; row < this.imageHeight; row++)
					{
						Array.Copy(pixels, row * rowBytes, padded, row * stride, rowBytes);
					}
					pixels = padded;
				}
				bitmap = new Bitmap(this.imageWidth, this.imageHeight, PixelFormat.Format1bppIndexed);
				BitmapData bitmapData = bitmap.LockBits(new Rectangle(0, 0, this.imageWidth, this.imageHeight), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
				Marshal.Copy(pixels, 0, bitmapData.Scan0, pixels.Length);
				bitmap.UnlockBits(bitmapData);
				ColorPalette palette = bitmap.Palette;
				// Index 0 is black and index 1 white, so set bits appear white.
				palette.Entries[0] = Color.Black;
				palette.Entries[1] = Color.White;
				bitmap.Palette = palette;
			}
			catch (DecodeException)
			{
			}
			catch (IndexOutOfRangeException)
			{
			}
			// A null bitmap here means the decoder threw, so GDI+ decodes a generated TIFF
			// instead.
			if (bitmap == null)
			{
				this.WriteTiff(stream);
				stream.Position = 0;
				bitmap = new Bitmap(stream);
				ColorPalette tiffPalette = bitmap.Palette;
				BitmapData tiffData = bitmap.LockBits(new Rectangle(0, 0, this.imageWidth, this.imageHeight), ImageLockMode.ReadOnly, PixelFormat.Format1bppIndexed);
				byte[] tiffPixels = new byte[tiffData.Stride * this.imageHeight];
				Marshal.Copy(tiffData.Scan0, tiffPixels, 0, tiffPixels.Length);
				bitmap.UnlockBits(tiffData);
				// The pixels go into a new bitmap so the result no longer depends on the stream,
				// which GDI+ needs to keep alive for stream-backed bitmaps.
				bitmap.Dispose();
				bitmap = new Bitmap(this.imageWidth, this.imageHeight, PixelFormat.Format1bppIndexed);
				tiffData = bitmap.LockBits(new Rectangle(0, 0, this.imageWidth, this.imageHeight), ImageLockMode.WriteOnly, PixelFormat.Format1bppIndexed);
				Marshal.Copy(tiffPixels, 0, tiffData.Scan0, tiffPixels.Length);
				bitmap.UnlockBits(tiffData);
				bitmap.Palette = tiffPalette;
			}
			return bitmap;
		}

		public void WriteTiff(MemoryStream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			int t4Options = 0;
			int compressionTag = 4;
			// Ok and StreamEnd select T4 (3) with T4Options bit 2 (fill bits) set, and StreamEnd
			// also sets bit 0 (2-D coding); every other value selects T6 (4).
			if (this.compression == ErrorCode.Ok || this.compression == ErrorCode.StreamEnd)
			{
				compressionTag = 3;
				t4Options = 4;
				if (this.compression == ErrorCode.StreamEnd)
				{
					t4Options++;
				}
			}
			// Little-endian 'II' marker, magic 42, first IFD at offset 8; offsets are absolute, so
			// the stream must start empty.
			writer.Write((short)18761);
			writer.Write((short)42);
			writer.Write(8);
			writer.Write((short)15);
			this.WriteTag(writer, 256, 4, this.imageWidth);
			this.WriteTag(writer, 257, 4, this.imageHeight);
			this.WriteTag(writer, 258, 3, 1);
			this.WriteTag(writer, 259, 3, compressionTag);
			// PhotometricInterpretation is 1 (BlackIsZero) when reversed, else 0 (WhiteIsZero).
			this.WriteTag(writer, 262, 3, this.isReversed ? 1 : 0);
			this.WriteTag(writer, 266, 3, 1);
			// The IFD ends at 8 + 2 + 15·12 + 4 = 194, so XResolution sits at 194, YResolution at
			// 202 and the strip at 210.
			this.WriteTag(writer, 273, 4, 210);
			this.WriteTag(writer, 277, 3, 1);
			this.WriteTag(writer, 278, 4, this.imageHeight);
			this.WriteTag(writer, 279, 4, this.imageData.Length);
			this.WriteTag(writer, 282, 5, 194);
			this.WriteTag(writer, 283, 5, 202);
			this.WriteTag(writer, 292, 4, t4Options);
			this.WriteTag(writer, 293, 4, 0);
			this.WriteTag(writer, 296, 3, 2);
			// Next-IFD offset 0 ends the chain; each rational is then written as resolution over
			// 1.
			writer.Write(0);
			writer.Write(this.xResolution);
			writer.Write(1);
			writer.Write(this.yResolution);
			writer.Write(1);
			writer.Write(this.imageData);
		}

		/// <summary>
		/// Writes one 12-byte IFD entry with count 1; SHORT values fit left-justified in the
		/// little-endian 4-byte field.
		/// </summary>
		private void WriteTag(BinaryWriter writer, short tag, short type, int value)
		{
			writer.Write(tag);
			writer.Write(type);
			writer.Write(1);
			writer.Write(value);
		}
	}
}
