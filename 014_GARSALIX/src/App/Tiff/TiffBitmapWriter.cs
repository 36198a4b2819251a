/*
 * Turns 1-bit CCITT-compressed pixel data into a System.Drawing bitmap. Callers set the data,
 * size, compression and bit options through the setters before calling LoadBitmap. LoadBitmap
 * first decodes with CcittEncoder and copies the rows into a 1bpp bitmap with a black-and-white
 * palette. If that throws EncodingException or IndexOutOfRangeException, it wraps the data in a
 * single-strip little-endian TIFF written by WriteTiffHeader and lets GDI+ decode it.
 */
using System;
using System.IO;
using System.Drawing;
using System.Drawing.Imaging;
using System.Runtime.InteropServices;

namespace App.Tiff
{
	internal class TiffBitmapWriter
	{
		private byte[] pixelData;
		private int width;
		private int height;
		private Sign compression;
		private bool invert;
		private bool reverseBits;
		private bool alignRows;
		private bool optimizeOutput;
		private int xResolution;
		private int yResolution;

		public TiffBitmapWriter()
		{
			// WriteTiffHeader maps Sign.Zero to CCITT T.4 with one-dimensional coding, and writes
			// 96 as the resolution in dots per inch.
			this.compression = Sign.Zero;
			this.xResolution = 96;
			this.yResolution = 96;
		}

		public void SetPixelData(byte[] data)
		{
			this.pixelData = data;
		}

		public void SetWidth(int value)
		{
			this.width = value;
		}

		public void SetHeight(int value)
		{
			this.height = value;
		}

		public void SetCompression(Sign value)
		{
			this.compression = value;
		}

		public bool GetInvert()
		{
			return this.invert;
		}

		public void SetInvert(bool value)
		{
			this.invert = value;
		}

		internal void SetReverseBits(bool value)
		{
			this.reverseBits = value;
		}

		internal void SetAlignRows(bool value)
		{
			this.alignRows = value;
		}

		internal void SetOptimizeOutput(bool value)
		{
			this.optimizeOutput = value;
		}

		public Bitmap LoadBitmap(MemoryStream stream)
		{
			Bitmap result = null;
			try
			{
				CcittEncoder encoder = new CcittEncoder(this.pixelData, (int)this.compression, this.alignRows, this.reverseBits, this.width, this.height, this.optimizeOutput, this.invert);
				byte[] data = encoder.method_0();
				int rowBytes = (this.width + 7) / 8;
				// GDI+ rows are 4-byte aligned, so width 10 gives rowBytes 2 and stride 4, and
				// each 2-byte row is copied to offset i * 4 in the padded buffer.
				int stride = (rowBytes + 3) / 4 * 4;
				if (stride != rowBytes / 4)
				{
					byte[] padded = new byte[stride * this.height];
					for (int i = 0; i < this.height; i++)
					{
						Array.Copy(data, i * rowBytes, padded, i * stride, rowBytes);
					}
					data = padded;
				}
				result = new Bitmap(this.width, this.height, global::System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
				BitmapData bitmapData = result.LockBits(new Rectangle(0, 0, this.width, this.height), ImageLockMode.WriteOnly, global::System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
				Marshal.Copy(data, 0, bitmapData.Scan0, data.Length);
				result.UnlockBits(bitmapData);
				ColorPalette palette = result.Palette;
				// With index 0 black and index 1 white, a set bit draws white.
				palette.Entries[0] = Color.Black;
				palette.Entries[1] = Color.White;
				result.Palette = palette;
			}
			catch (EncodingException)
			{
			}
			catch (IndexOutOfRangeException)
			{
			}
			if (result == null)
			{
				// The header is written at the current position and then read back from there, so
				// the Bitmap constructor starts at the TIFF header.
				long start = stream.Position;
				this.WriteTiffHeader(stream);
				stream.Position = start;
				result = new Bitmap(stream);
				ColorPalette palette2 = result.Palette;
				BitmapData bitmapData2 = result.LockBits(new Rectangle(0, 0, this.width, this.height), ImageLockMode.ReadOnly, global::System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
				// Pixels are copied into a new bitmap and the stream-backed one is disposed,
				// because GDI+ needs the source stream kept alive as long as a bitmap loaded from
				// it.
				byte[] pixels = new byte[bitmapData2.Stride * this.height];
				Marshal.Copy(bitmapData2.Scan0, pixels, 0, pixels.Length);
				result.UnlockBits(bitmapData2);
				result.Dispose();
				result = new Bitmap(this.width, this.height, global::System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
				bitmapData2 = result.LockBits(new Rectangle(0, 0, this.width, this.height), ImageLockMode.WriteOnly, global::System.Drawing.Imaging.PixelFormat.Format1bppIndexed);
				Marshal.Copy(pixels, 0, bitmapData2.Scan0, pixels.Length);
				result.UnlockBits(bitmapData2);
				result.Palette = palette2;
			}
			return result;
		}

		public void WriteTiffHeader(MemoryStream stream)
		{
			BinaryWriter writer = new BinaryWriter(stream);
			int t4Options = 0;
			// Compression 4 is CCITT T.6. Sign.Zero and Sign.Positive switch it to 3, which is
			// T.4, and set T4Options to 4 for fill bits; Sign.Positive adds 1 for two-dimensional
			// coding.
			int compressionTag = 4;
			if (this.compression == Sign.Zero || this.compression == Sign.Positive)
			{
				compressionTag = 3;
				t4Options = 4;
				if (this.compression == Sign.Positive)
				{
					t4Options++;
				}
			}
			// The header is the little-endian marker, magic 42, and the directory at offset 8. The
			// directory holds 15 entries of 12 bytes, so 8 + 2 + 180 + 4 = 194, where the two
			// 8-byte resolution rationals start. Pixel data therefore begins at 210.
			writer.Write((short)18761);
			writer.Write((short)42);
			writer.Write(8);
			writer.Write((short)15);
			this.WriteTag(writer, 256, 4, this.width);
			this.WriteTag(writer, 257, 4, this.height);
			this.WriteTag(writer, 258, 3, 1);
			this.WriteTag(writer, 259, 3, compressionTag);
			// Photometric 1 means black is zero, and 0 means white is zero.
			this.WriteTag(writer, 262, 3, this.invert ? 1 : 0);
			this.WriteTag(writer, 266, 3, 1);
			this.WriteTag(writer, 273, 4, 210);
			this.WriteTag(writer, 277, 3, 1);
			this.WriteTag(writer, 278, 4, this.height);
			this.WriteTag(writer, 279, 4, this.pixelData.Length);
			this.WriteTag(writer, 282, 5, 194);
			this.WriteTag(writer, 283, 5, 202);
			this.WriteTag(writer, 292, 4, t4Options);
			this.WriteTag(writer, 293, 4, 0);
			this.WriteTag(writer, 296, 3, 2);
			// A zero next-directory offset ends the chain, and each resolution follows as a
			// rational of the value over 1.
			writer.Write(0);
			writer.Write(this.xResolution);
			writer.Write(1);
			writer.Write(this.yResolution);
			writer.Write(1);
			writer.Write(this.pixelData);
		}

		/// <summary>
		/// Each entry is the tag, the type, a count of 1 and a 4-byte value. A SHORT written as an
		/// int lands in the first two bytes in little-endian order, where TIFF expects it.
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
