/*
 * Writes one image, already held as raw sample bytes in the input stream, as a little-endian TIFF
 * frame: optional file header, one IFD, resolution rationals, optional color map, then the pixel
 * data as a single strip. EncodeFrame lays out the IFD with offsets computed up front, then hands
 * off to WriteImageDataAndOffsets. For compressed data, that method seeks back into the IFD to
 * patch the strip byte count and next-IFD offset once the real size is known, so the output stream
 * must be seekable.
 */
namespace GARSALIX.Components.PDF4NET.Imaging.Tiff
{
	using System;
	using System.IO;
	using GARSALIX.Components.PDF4NET.Core;
	using GARSALIX.Components.PDF4NET.Core.Cos;
	using GARSALIX.Components.PDF4NET.Core.Filters;
	using System.ComponentModel;

	[EditorBrowsable(EditorBrowsableState.Never)]
	public class TiffEncoder : ImageEncoder
	{
		/// <summary>
		/// Resolution in dots per inch, written as rationals dpi/1 with ResolutionUnit 2 (inch).
		/// </summary>
		private int dpiX = 96;
		private int dpiY = 96;
		/// <summary>
		/// Packed RGB triplets, 3 bytes per color; when set, adds a ColorMap entry and 2 bytes per
		/// palette byte to the layout.
		/// </summary>
		private byte[] palette = null;
		private bool includeAlphaChannel = false;
		private short photometricInterpretation = 0;

		[EditorBrowsable(EditorBrowsableState.Never)]
		public TiffEncoder(int width, int height, PDFStream input)
			: base(width, height, input)
		{
		}

		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DpiX
		{
			get { return dpiX; }
			set { this.dpiX = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public int DpiY
		{
			get { return dpiY; }
			set { this.dpiY = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public byte[] Palette
		{
			get { return palette; }
			set { this.palette = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public bool IncludeAlphaChannel
		{
			get { return includeAlphaChannel; }
			set { this.includeAlphaChannel = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public short PhotometricInterpretation
		{
			get { return photometricInterpretation; }
			set { this.photometricInterpretation = value; }
		}
		[EditorBrowsable(EditorBrowsableState.Never)]
		public override void Encode(Stream outputStream)
		{
			// Frame type 3 sets both bits: write the file header and mark this as the last frame,
			// giving a single-image file with Zip compression.
			this.EncodeFrame(outputStream, 0x03, 0x01);
		}

		/// <summary>The purpouse of this method is to encode the image in a specified outputStream using specified frameType and compression.</summary>
		/// <param name="outputStream">The stream where the encoded image to be written.</param>
		/// <param name="frameType">The type of the frame (int value).</param>
		/// <param name="compression">The type of the compression (int value).</param>
		[EditorBrowsable(EditorBrowsableState.Never)]
		public void EncodeFrame(Stream outputStream, int frameType, int compression)
		{
			// 0 selects no compression, 1 selects Zip, and any other value selects LZW.
			TiffCompression cc = (compression == 0) ? TiffCompression.Uncompressed
				: (compression == 1) ? TiffCompression.Zip
				: TiffCompression.Lzw;
			BinaryWriter tw = new BinaryWriter(outputStream);
			// Bit 0x02 requests the file header: "II" (little-endian), 42, then 8 as the offset of
			// the first IFD, which follows directly.
			if ((frameType & 0x02) == 0x02)
			{
				tw.Write((short)(System.Convert.ToInt16('I') * 256 + System.Convert.ToInt32('I')));
				tw.Write((short)42);
				tw.Write(0x08);
			}
			long offset = outputStream.Position;
			// The 15 base entries are the ones written unconditionally below; the palette and
			// alpha each add one.
			short ifeCount = (palette != null) ? (short)16 : (short)15;
			if (includeAlphaChannel)
			{
				ifeCount++;
			}
			int rowsPerStrip = GetRowsPerStrip();
			// Ceiling division, e.g. height 100 with 30 rows per strip gives 4 strips; the base
			// class uses the whole height, so 1 strip.
			int stripCount = (height + rowsPerStrip - 1) / rowsPerStrip;
			tw.Write(ifeCount);
			WriteIFDEntry(tw, 0x100, 4, width);
			WriteIFDEntry(tw, 0x101, 4, height);
			WriteIFDEntry(tw, 0x102, 3, this.bitsPerComponent);
			// Grayscale (0 or 1) at 1 bit per component is tagged with TIFF compression 4 instead
			// of the selected scheme.
			if (photometricInterpretation != 0x00 && photometricInterpretation != 0x01)
			{
				WriteIFDEntry(tw, 0x103, 3, (int)cc);
			}
			else if (this.bitsPerComponent == 0x01)
			{
				WriteIFDEntry(tw, 0x103, 3, 4);
			}
			else
			{
				WriteIFDEntry(tw, 0x103, 3, (int)cc);
			}
			WriteIFDEntry(tw, 0x106, 3, this.photometricInterpretation);
			WriteIFDEntry(tw, 0x10A, 3, 0x01);
			int paletteLegth = (palette != null) ? palette.Length * 2 : 0;
			// Image data starts after the count, the 12-byte entries, the 4-byte next-IFD offset,
			// two 8-byte rationals and the color map. For example, offset 8, 15 entries and no
			// palette gives 8+2+180+4+16 = 210.
			long stripOffsetLoc = offset + 0x02 + ifeCount * 0x0C + 0x04 + 0x08 + 0x08 + paletteLegth;
			WriteIFDEntry(tw, 0x111, 4, (int)stripOffsetLoc, stripCount);
			int rowValue = 1;
			// SamplesPerPixel is 1 for WhiteIsZero, BlackIsZero and palette, 3 for RGB plus 1 for
			// alpha, and 4 for photometric 5. Other values fall back to 1.
			if (photometricInterpretation == 0 || photometricInterpretation == 1
				|| photometricInterpretation == 3)
			{
				rowValue = 1;
			}
			else if (photometricInterpretation == 2)
			{
				rowValue = 3;
				if (includeAlphaChannel)
				{
					rowValue++;
				}
			}
			else if (photometricInterpretation == 5)
			{
				rowValue = 4;
			}
			WriteIFDEntry(tw, 0x115, 3, rowValue);
			if (includeAlphaChannel)
			{
				WriteIFDEntry(tw, 0x152, 3, 0x01);
			}
			WriteIFDEntry(tw, 0x116, 4, rowsPerStrip);
			tw.Flush();
			// Remembered so WriteImageDataAndOffsets can overwrite this entry with the compressed
			// size.
			long offsetToStripByteCount = tw.BaseStream.Position;
			if (stripCount == 1)
			{
				WriteIFDEntry(tw, 0x117, 4, GetStripByteCounts());
			}
			else
			{
				WriteIFDEntry(tw, 0x117, 4, (int)(stripOffsetLoc + (stripCount * 4)), stripCount);
			}
			// The two rationals sit just before the color map: X at 16 bytes before it and Y at 8.
			WriteIFDEntry(tw, 0x11A, 5, (int)(stripOffsetLoc - paletteLegth - 16));
			WriteIFDEntry(tw, 0x11B, 5, (int)(stripOffsetLoc - paletteLegth - 8));
			WriteIFDEntry(tw, 0x124, 4, 0x00);
			WriteIFDEntry(tw, 0x125, 4, 0x00);
			WriteIFDEntry(tw, 0x128, 3, 2);
			if (palette != null)
			{
				WriteIFDEntry(tw, 0x140, 3, (int)stripOffsetLoc - paletteLegth, palette.Length);
			}
			tw.Flush();
			long offsetToNextIFD = 0x00;
			// Bit 0x01 marks the last frame, so the next-IFD offset is 0. Otherwise it assumes the
			// next IFD follows uncompressed data and records where to patch it.
			if ((frameType & 0x01) == 0x01)
			{
				tw.Write(0);
			}
			else
			{
				offsetToNextIFD = tw.BaseStream.Position;
				tw.Write((int)stripOffsetLoc + (int)input.Length);
			}
			tw.Write(this.dpiX);
			tw.Write(1);
			tw.Write(this.dpiY);
			tw.Write(1);
			tw.Flush();
			int i, j;
			int cpl;
			if (palette != null)
			{
				byte[] paletteForD = new byte[paletteLegth];
				// TIFF stores the map as all reds, then greens, then blues in 16 bits; duplicating
				// each byte turns v into v*257, so 0xFF becomes 0xFFFF.
				for (cpl = palette.Length / 3, i = 0; i < cpl; i++)
				{
					paletteForD[2 * i] = palette[3 * i];
					paletteForD[2 * i + 1] = palette[3 * i];
					paletteForD[2 * (i + cpl)] = palette[3 * i + 1];
					paletteForD[2 * (i + cpl) + 1] = palette[3 * i + 1];
					paletteForD[2 * (i + 2 * cpl)] = palette[3 * i + 2];
					paletteForD[2 * (i + 2 * cpl) + 1] = palette[3 * i + 2];
				}
				outputStream.Write(paletteForD, 0, paletteLegth);
			}
			// Zeroed space for per-strip offset and byte-count tables, written only when there are
			// several strips.
			byte[] place = new byte[stripCount * 4 * 2];
			if (stripCount > 1)
			{
				tw.Write(place);
			}
			tw.Flush();
			WriteImageDataAndOffsets(tw, cc, (int)stripOffsetLoc, (int)offsetToStripByteCount,
				(int)offsetToNextIFD, stripCount);
		}

		protected void WriteIFDEntry(BinaryWriter tiffWriter, short tag, short type, int entryValue)
		{
			WriteIFDEntry(tiffWriter, tag, type, entryValue, 1);
		}

		/// <summary>
		/// The value is always written as 4 bytes; in little-endian order a SHORT lands in the
		/// first 2 bytes of the field, where TIFF expects it.
		/// </summary>
		protected void WriteIFDEntry(BinaryWriter tiffWriter, short tag, short type, int entryValue, int valueCount)
		{
			tiffWriter.Write(tag);
			tiffWriter.Write(type);
			tiffWriter.Write(valueCount);
			tiffWriter.Write(entryValue);
		}

		protected virtual int GetRowsPerStrip()
		{
			return height;
		}

		protected virtual int GetStripByteCounts()
		{
			return (int)this.input.Length;
		}

		protected virtual void WriteImageDataAndOffsets(BinaryWriter tw,
			TiffCompression tiffCompression, int stripOffsets, int offsetToStripByteCount,
			int offsetToNextIFD, int stripCount)
		{
			// Both compressed paths patch StripByteCounts with the actual size and move the
			// next-IFD offset past the data. They then return to the end of the data so later
			// frames append correctly.
			if (tiffCompression != TiffCompression.Uncompressed)
			{
				long offsetStart = tw.BaseStream.Position;
				long byteCounts = 0L;
				if (tiffCompression == TiffCompression.Zip)
				{
					// FlateEncode's return value is used as the byte count, while LZW measures it
					// from the stream position.
					byteCounts = Filter.FlateEncode(input, tw.BaseStream);
				}
				else
				{
					LzwFilter lzwFilter = new LzwFilter(new PDFCosDictionary());
					lzwFilter.Encode(input, tw.BaseStream);
					byteCounts = tw.BaseStream.Position - offsetStart;
				}
				tw.Flush();
				offsetStart = offsetStart + byteCounts;
				long offs = tw.Seek(offsetToStripByteCount, SeekOrigin.Begin);
				WriteIFDEntry(tw, 0x117, 4, (int)byteCounts);
				if (offsetToNextIFD > 0)
				{
					tw.Seek(offsetToNextIFD, SeekOrigin.Begin);
					tw.Write(stripOffsets + (int)byteCounts);
				}
				tw.BaseStream.Seek((int)offsetStart, SeekOrigin.Begin);
			}
			else
			{
				// Uncompressed data matches the byte count already written from input.Length, so
				// nothing is patched.
				input.WriteTo(tw.BaseStream);
			}
		}
	}
}
