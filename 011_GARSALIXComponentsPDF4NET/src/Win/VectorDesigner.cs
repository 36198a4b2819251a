/*
 * Reads a PNG stream chunk by chunk and turns it into a PDF image stream. ExtractPciture must run
 * first: it checks the signature, records the header fields, keeps the palette and transparency
 * chunks, and joins every image-data chunk into imageData before passing it through PathStream
 * routines. NavigateTreeNode then builds the image dictionary from that state. It picks a colour
 * space by colour type and, where transparency exists, adds a separate 8-bit grey soft mask.
 * GetTransRGB separates interleaved alpha samples from colour samples for the two alpha colour
 * types.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
	using System;
    using System.IO;
    using System.Drawing;
    using System.Drawing.Imaging;
    using GARSALIX.Components.PDF4NET;
    using GARSALIX.Components.PDF4NET.Core;
    using GARSALIX.Components.PDF4NET.Imaging;
    using GARSALIX.Components.PDF4NET.Imaging.Png;
    using GARSALIX.Components.PDF4NET.Core.Cos;

	internal class VectorDesigner
	{
		/// <summary>
		/// Colour-type and interlace codes as they appear in the PNG header; colorType is compared
		/// against these.
		/// </summary>
		internal const int PNG_COLOR_TYPE_GRAY		= 0;
		internal const int PNG_COLOR_TYPE_PALETTE	= 3;
		internal const int PNG_COLOR_TYPE_RGB		= 2;
		internal const int PNG_COLOR_TYPE_RGB_ALPHA	= 6;
		internal const int PNG_COLOR_TYPE_GRAY_ALPHA = 4;
		internal const int PNG_INTERLACE_NONE		= 0;

		private int width;
		private int height;
		private int bitDepth;
		private int colorType;
		/// <summary>
		/// plte holds the raw palette bytes and idat holds the raw tRNS bytes; both stay null when
		/// their chunk is absent.
		/// </summary>
		private PDFBlockStream plte;
		private PDFBlockStream idat;
		/// <summary>
		/// First collects the joined image-data chunks, then is emptied and refilled with the
		/// processed samples that NavigateTreeNode reads.
		/// </summary>
		private PDFBlockStream imageData;

		internal VectorDesigner ()
		{						
			imageData = new PDFBlockStream ();
		}

		internal void ExtractPciture (Stream s)
		{
			const int DATA_BLOCK_SIZE = 1024;

			byte[] buffer = new byte[DATA_BLOCK_SIZE];
			// Consumes the eight signature bytes, so chunk parsing starts right after them.
			if (!AttachSymbol(s))
				throw new PngDecodeException (TextFileType.RemoveWindow (26064));

			// The decode parameters for non-interlaced data; colors is stored before IHDR is seen
			// and its Value is set in place once the colour type is known.
			PDFCosDictionary parms = new PDFCosDictionary ();
			parms [PDFNames.Predictor] = new PDFCosNumber (15);
			PDFCosNumber colors = new PDFCosNumber (3);
			parms[PDFNames.Colors] = colors;

			ClientDesigner cs = new ClientDesigner (s);
			int toRead = buffer.Length;
			int count = 0;
			int interlaceType = 0;
			bool done = true;
			while (done)
			{
				// Each chunk starts with its data length, then its type; a zero type is treated as
				// corrupt input.
				int length = cs.FindMenu ();
				int chunkType = cs.FindMenu ();
				if (chunkType == 0)
					throw new PngDecodeException (TextFileType.RemoveWindow (26147));
				switch (chunkType)
				{
					case 1229472850:		// IHDR
					{
						width = cs.FindMenu ();
						parms[PDFNames.Columns] = new PDFCosNumber (width);
						height = cs.FindMenu ();
						bitDepth = cs.HideAssistant ();
						parms[PDFNames.BitsPerComponent] = new PDFCosNumber (bitDepth);
						colorType = cs.HideAssistant ();
						// Samples per pixel: palette images carry one index per pixel, so they
						// count as 1 like grey.
						switch (colorType)
						{
							case PNG_COLOR_TYPE_GRAY:
							case PNG_COLOR_TYPE_PALETTE:
								colors.Value = 1;
								break;
							case PNG_COLOR_TYPE_RGB:
								colors.Value = 3;
								break;
							case PNG_COLOR_TYPE_GRAY_ALPHA:
								colors.Value = 2;
								break;
							case PNG_COLOR_TYPE_RGB_ALPHA:
								colors.Value = 4;
								break;
						}
						int compressionType = cs.HideAssistant ();
						int filterType = cs.HideAssistant ();
						interlaceType = cs.HideAssistant ();
						break;
					}
					case 1347179589:		// PLTE
					{
						plte = new PDFBlockStream ();
						CopyChunkData (s, buffer, length, plte);
						break;
					}
					case 1229209940:		// IDAT
					{
						PDFBlockStream dataStream = new PDFBlockStream ();
						// Unlike CopyChunkData, a short read here throws rather than stopping
						// early.
						while (length > 0)
						{
							toRead = Math.Min (length, buffer.Length);
							count = s.Read (buffer, 0, toRead);
							if (count != toRead)
								throw new PngDecodeException (TextFileType.RemoveWindow (26224));
							dataStream.Write (buffer, 0, toRead);
							length -= toRead;
						}
						// Several image-data chunks are appended in order to form one continuous
						// stream.
						dataStream.WriteTo (imageData);
						break;
					}
					case 1951551059:		// tRNS
					{
						idat = new PDFBlockStream ();
						CopyChunkData (s, buffer, length, idat);
						break;
					}
					case 1229278788:		// IEND
					{
						// continue skips the CRC seek below, ending the loop on the last chunk.
						done = false;
						continue;
					}
					default:
					{
						// Skips an unknown chunk's data plus its 4-byte CRC.
						long pos = s.Seek (length + 4, SeekOrigin.Current);
						continue;
					}
				}
				// Skips the 4-byte CRC after a chunk that was handled.
				long position = s.Seek (4, SeekOrigin.Current);
			}
			imageData.Position = 0;
			PDFBlockStream reverseData = PathStream.NavigateTreeNode (imageData);
			imageData.SetLength (0, false);
			if (interlaceType == PNG_INTERLACE_NONE)
			{
				PathStream.AttachSymbol (reverseData, parms, imageData);
			}
			else
			{
				// Bytes per whole pixel, rounded up: 8-bit RGB gives (24+7)/8 = 3, 1-bit grey
				// gives (1+7)/8 = 1.
				int srcBPC = (bitDepth * (int) colors.Value + 7) / 8;
				PathStream.HideDevice (reverseData, width, height, srcBPC, imageData);
			}
		}

		/// <summary>
		/// Needs the state ExtractPciture left behind; for the alpha colour types it replaces
		/// imageData with colour-only samples.
		/// </summary>
		internal PDFCosStream NavigateTreeNode ()
		{
			PDFCosStream cosStream = new PDFCosStream ();
			cosStream [PDFNames.Subtype] = PDFNames.Image;
			cosStream [PDFNames.Width] = new PDFCosNumber (width);
			cosStream [PDFNames.Height] = new PDFCosNumber (height);
			cosStream[PDFNames.BitsPerComponent] = new PDFCosNumber (bitDepth);
			imageData.Position = 0;
			PDFBlockStream alpha = null;
			switch (colorType)
			{
				case PNG_COLOR_TYPE_GRAY:
					cosStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
					break;
				case PNG_COLOR_TYPE_RGB:
					cosStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
					break;
				case PNG_COLOR_TYPE_PALETTE:
				{
					PDFCosStream plt = new PDFCosStream ();
					plt.InternalStream = PathStream.TestIcon (this.plte);
					plt [PDFNames.Filter] = PDFNames.FlateDecode;
					PDFCosArray cosArray = new PDFCosArray ();
					cosArray.Add (PDFNames.Indexed);
					cosArray.Add (PDFNames.DeviceRGB);
					// The highest palette index: a 48-byte palette gives 48/3 - 1 = 15.
					cosArray.Add (new PDFCosNumber (plte.Length / 3 - 1));
					cosArray.Add (plt);
					cosStream[PDFNames.ColorSpace] = cosArray;
					if (idat != null)
					{
						alpha = new PDFBlockStream ();
						byte[] trns = idat.ToArray ();
						// Only 4-bit and 8-bit indices get alpha values; other depths leave alpha
						// empty, so no soft mask is added.
						if (bitDepth == 4)
						{
							for (int y = 0; y < height; y++)
							for (int i = 0; i < width; i += 2)
							{
								int palIndex = imageData.ReadByte ();
								int palValue = palIndex >> 4 & 0xf;
								// Indices past the end of the tRNS table are fully opaque, 0xff.
								if (palValue >= 0 && palValue < trns.Length)
									alpha.WriteByte (trns[palValue]);
								else
									alpha.WriteByte (0xff);
								if (i + 1 >= width)
									continue;
								palValue = palIndex & 0xf;
								if (palValue >= 0 && palValue < trns.Length)
									alpha.WriteByte (trns[palValue]);
								else
									alpha.WriteByte (0xff);
							}
						}
						else if (bitDepth == 8)
						{
							for (int i = 0; i < width * height; i++)
							{
								int palIndex = imageData.ReadByte ();
								if (palIndex >= 0 && palIndex < trns.Length)
									alpha.WriteByte (trns[palIndex]);
								else
									alpha.WriteByte (0xff);
							}
						}
						// Both streams are rewound so TestIcon reads them from the start.
						alpha.Position = 0;
						imageData.Position = 0;
					}
					break;
				}
				case PNG_COLOR_TYPE_RGB_ALPHA:
				{
					alpha = new PDFBlockStream ();
					imageData = GetTransRGB (imageData, alpha);
					cosStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
					break;
				}
				case PNG_COLOR_TYPE_GRAY_ALPHA:
				{
					alpha = new PDFBlockStream ();
					imageData = GetTransRGB (imageData, alpha);
					cosStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
					break;
				}
			}
			cosStream[PDFNames.Filter] = PDFNames.FlateDecode;
			cosStream.InternalStream = PathStream.TestIcon (imageData);
			if (alpha != null)
			{
				// GetTransRGB empties the alpha stream when every pixel is opaque, so no SMask is
				// attached then.
				if (alpha.Length > 0)
				{
					PDFCosStream img = new PDFCosStream ();
					img[PDFNames.Width] = new PDFCosNumber (width);
					img[PDFNames.Height] = new PDFCosNumber (height);
					img[PDFNames.BitsPerComponent] = new PDFCosNumber (8);
					img[PDFNames.Filter] = PDFNames.FlateDecode;
					img[PDFNames.Subtype] = PDFNames.Image;
					img[PDFNames.ColorSpace] = PDFNames.DeviceGray;
					img.InternalStream = PathStream.TestIcon (alpha);
					cosStream[PDFNames.SMask] = img;
				}
			}
			return cosStream;
		}

		/// <summary>
		/// Rows are read without a leading filter byte, so the input must already hold plain
		/// samples.
		/// </summary>
		private PDFBlockStream GetTransRGB (Stream stream, Stream alphaStream)
		{
			PDFBlockStream s = new PDFBlockStream ();
			bool hasAlpha = false;
			// alphaOffset is the number of colour samples before alpha in each pixel: 1 for
			// grey+alpha, 3 for RGBA.
			int alphaOffset = colorType == PNG_COLOR_TYPE_GRAY_ALPHA ? 1 : 3;
			// For width 10 at 8 bits RGBA, a source row is 4*10 = 40 bytes and the colour row is
			// 30.
			int srcBPC = (alphaOffset + 1) * width * bitDepth / 8;
			int rgbBPC = alphaOffset * width * bitDepth / 8;
			byte[] srcLine = new byte[srcBPC];
			byte[] rgbLine = new byte[rgbBPC];
			byte alpha = 0xff;
			while (stream.Read (srcLine, 0, srcLine.Length) > 0)
			{
				for (int i = 0; i < width; i++)
					Array.Copy (srcLine, i * (alphaOffset + 1) * bitDepth / 8, rgbLine, i * alphaOffset * bitDepth / 8, alphaOffset * bitDepth / 8);
				if (alphaStream != null)
				{
					for (int i = 0; i < width; i++)
					{
						if (bitDepth == 8)
							alpha = srcLine[i * (alphaOffset + 1) + alphaOffset];
						if (bitDepth == 16)
						{
							byte b1 = srcLine[i * (alphaOffset + 1) * 16 / 8 + alphaOffset * 16 / 8];
							byte b2 = srcLine[i * (alphaOffset + 1) * 16 / 8 + alphaOffset * 16 / 8 + 1];
							// For 16-bit samples only the first byte of the alpha value is kept,
							// because the mask is always 8-bit.
							alpha = b1;
						}
						alphaStream.WriteByte (alpha);
						if (alpha != 255)
							hasAlpha = true;
					}
				}
				s.Write (rgbLine, 0, rgbLine.Length);
			}
			if (!hasAlpha)
				alphaStream.SetLength (0);
			s.Position = 0;
			return s;
		}

		/// <summary>
		/// Copies up to length bytes; it stops quietly if the stream ends first.
		/// </summary>
		private static void CopyChunkData (Stream s, byte[] buffer, int length, Stream target)
		{
			while (length > 0)
			{
				int count = s.Read (buffer, 0, Math.Min (length, buffer.Length));
				if (count <= 0)
					break;
				target.Write (buffer, 0, count);
				length -= count;
			}
		}

		internal static bool AttachSymbol (Stream s)
		{
			byte[] buf = new byte[8];
			int count = s.Read (buf, 0, buf.Length);
			// If fewer than eight bytes are read, the remaining slots stay zero and the comparison
			// fails.
			return buf[0] == (Char)(0x89) && buf[1] == (Char)(0x50) && buf[2] == (Char)(0x4e) && buf[3] == (Char)(0x47) && buf[4] == (Char)(0x0d) && buf[5] == (Char)(0x0a) && buf[6] == (Char)(0x1a) && buf[7] == (Char)(0x0a);
		}
	}
}
