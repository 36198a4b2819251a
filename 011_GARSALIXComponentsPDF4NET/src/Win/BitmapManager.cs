/*
 * Reads a PNG stream chunk by chunk and turns it into a PDF image stream object. ExtractLine
 * checks the signature and records the header values in fields. It keeps the palette and
 * transparency chunks and appends every image-data chunk to the gamma buffer. It then passes that
 * buffer, with a predictor parameter dictionary, to ToolboxAttribute routines. DisposeRegistry
 * must run afterwards. It reads those fields and gamma to build the image dictionary, picks a
 * color space from the PNG color type, and attaches an 8-bit soft mask when transparency bytes are
 * produced.
 */
using System;
using System.IO;
using System.Drawing;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Imaging.Png;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class BitmapManager
	{
		private int width;
		private int height;
		private int bpc;
		/// <summary>
		/// PNG color type from the header, which the switches below treat as 0 gray, 2 RGB, 3
		/// palette, 4 gray with alpha and 6 RGB with alpha.
		/// </summary>
		private int tp;
		private PDFBlockStream pal;
		private PDFBlockStream trans;
		/// <summary>
		/// Despite its name, this holds the concatenated image-data chunks and then the output that
		/// ToolboxAttribute.FreePackage writes into it; for color types 4 and 6, DisposeRegistry
		/// replaces it with the rows stripped of alpha.
		/// </summary>
		private PDFBlockStream gamma;

		internal BitmapManager()
		{
			gamma = new PDFBlockStream();
		}

		internal void ExtractLine(Stream stream) {
		byte[] buf = new byte[1024];
		int len = stream.Read(buf, 0, 8);
		// All eight bytes of the fixed PNG signature must match, or decoding stops with an
		// exception.
		if ((buf[0] != (byte)0x89) || (buf[1] != (byte)'P') || (buf[2] != (byte)'N') || (buf[3] != (byte)'G') || (buf[4] != (byte)0xD) || (buf[5] != (byte)0xA) || (buf[6] != (byte)0x1A) || (buf[7] != (byte)0xA))
			throw new PngDecodeException(ConditionType.CloneToolbox(25944));
		PDFCosDictionary decodeParms = new PDFCosDictionary();
		// Predictor 15 selects PNG row predictors in the PDF decode parameters; Colors is stored
		// as an object so that the header case can change its value later.
		decodeParms[PDFNames.Predictor] = new PDFCosNumber(15);
		PDFCosNumber colorsNum = new PDFCosNumber(3);
		decodeParms[PDFNames.Colors] = colorsNum;
		DialogTable residue = new DialogTable(stream);
		byte[] workBuf = new byte[1024];
		int read = 0;
		int interlace = 0;
		bool stop = false;
		while (!stop)
		{
			// Each chunk begins with its data length, followed by its four-byte type, both read as
			// integers through residue.
			int dataLen = residue.CheckPlugin();
			int blockType = residue.CheckPlugin();
			if (blockType == 0)
				throw new PngDecodeException(ConditionType.CloneToolbox(26027));
			if (blockType == 0x49454E44) 
				stop = true;
			else
			{
				switch (blockType)
				{
					case 0x49444154:
					case 0x49484452:
					case 0x504C5445:
					case 0x74524E53:
						break;
					default:
						// Unhandled chunks are skipped by seeking past their data plus the
						// four-byte CRC that follows it.
						long s = stream.Seek(dataLen + 4, SeekOrigin.Current);
						continue;
				}
				switch (blockType)
				{
					case 0x49484452: // IHDR
					{
						width = residue.CheckPlugin();
						decodeParms[PDFNames.Columns] = new PDFCosNumber(width);
						height = residue.CheckPlugin();
						bpc = residue.ExtractLine();
						decodeParms[PDFNames.BitsPerComponent] = new PDFCosNumber(bpc);
						tp = residue.ExtractLine();
						// Sets samples per pixel for the predictor; for example, type 6 gives 4
						// and palette type 3 gives 1 index.
						switch (tp)
						{
							case 0:
							case 3:
								colorsNum.Value = 1;
								break;
							case 2:
								colorsNum.Value = 3;
								break;
							case 4:
								colorsNum.Value = 2;
								break;
							case 6:
								colorsNum.Value = 4;
								break;
						}
						// The compression and filter bytes are read only to advance the reader;
						// the interlace method decides the path after the loop.
						int comp = residue.ExtractLine();
						residue.ExtractLine();
						interlace = residue.ExtractLine();
						break;
					}
					case 0x504C5445: // PLTE
						pal = new PDFBlockStream();
						CopyChunkData(stream, pal, workBuf, dataLen);
						break;
					case 0x49444154: // IDAT
					{
						PDFBlockStream idat = new PDFBlockStream();
						// Data is copied in pieces of at most 1024 bytes, and a short read throws.
						// Successive image-data chunks are appended to gamma in file order.
						while (dataLen > 0)
						{
							int n = Math.Min(dataLen, workBuf.Length);
							read = stream.Read(workBuf, 0, n);
							if (read != n)
								throw new PngDecodeException(ConditionType.CloneToolbox(26104));
							idat.Write(workBuf, 0, n);
							dataLen -= n;
						}
						idat.WriteTo(gamma);
						break;
					}
					case 0x74524E53: // tRNS
						trans = new PDFBlockStream();
						CopyChunkData(stream, trans, workBuf, dataLen);
						break;
				}
				// Skips the four-byte CRC after each handled chunk.
				long y = stream.Seek(4, SeekOrigin.Current);
			}
		}
		// Rewinds before ToolboxAttribute reads the data, then empties gamma so it can receive the
		// output.
		gamma.Position = 0;
		PDFBlockStream frName = ToolboxAttribute.ExtractLine(gamma);
		gamma.SetLength(0, false);
		if (interlace == 0)
		{
			ToolboxAttribute.FreePackage(frName, decodeParms, gamma);
		}
		else
		{
			// Bytes per pixel, rounded up; for example, 8 bits with 4 colors gives (32+7)/8 = 4,
			// and 1 bit with 1 color gives 1.
			int pixelBytes = (bpc * (int) colorsNum.Value + 7) / 8;
			PDFBlockStream uncompressed = ToolboxAttribute.ChangeXmlFile(frName, width, height, pixelBytes, gamma);
		}
	}

	internal PDFCosStream DisposeRegistry()
	{
		PDFCosStream imageStream = new PDFCosStream();
		imageStream[PDFNames.Subtype] = PDFNames.Image;
		imageStream[PDFNames.Width] = new PDFCosNumber(width);
		imageStream[PDFNames.Height] = new PDFCosNumber(height);
		imageStream[PDFNames.BitsPerComponent] = new PDFCosNumber(bpc);
		gamma.Position = 0;
		PDFBlockStream transBuf = null;
		switch (tp)
		{
			case 0:
			{
				imageStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
				break;
			}
			case 2:
			{
				imageStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
				break;
			}
			case 3:
			{
				PDFCosStream palStream = new PDFCosStream();
				palStream.InternalStream = ToolboxAttribute.DisposeRegistry(pal);
				palStream[PDFNames.Filter] = PDFNames.FlateDecode;
				PDFCosArray indexed = new PDFCosArray();
				indexed.Add(PDFNames.Indexed);
				indexed.Add(PDFNames.DeviceRGB);
				// Highest palette index; for example, a 768-byte palette of RGB triples gives 255.
				indexed.Add(new PDFCosNumber(pal.Length / 3 - 1));
				indexed.Add(palStream);
				imageStream[PDFNames.ColorSpace] = indexed;
				if (trans != null)
				{
					transBuf = new PDFBlockStream();
					// Builds one alpha byte per pixel by looking each palette index up in the tRNS
					// table; an index past the table's end gets 0xff, which is opaque. Only 4-bit
					// and 8-bit palettes are handled; other depths leave transBuf empty, so no
					// mask is attached.
					byte[] transArray = trans.ConnectAspect();
					switch (bpc)
					{
						case 4:
						{
							// Each byte holds two pixels, high nibble first, so the counter
							// advances by two.
							for (int i = 0; i < width * height; i += 2)
							{
								int indx;
								int b = gamma.ReadByte();
								indx = b >> 4 & 0x0f;
								if (indx >= 0 && indx < transArray.Length)
									transBuf.WriteByte(transArray[indx]);
								else
									transBuf.WriteByte((byte) 0xff);
								indx = b & 0x0f;
								if (indx >= 0 && indx < transArray.Length)
									transBuf.WriteByte(transArray[indx]);
								else
									transBuf.WriteByte((byte) 0xff);
							}
							break;
						}
						case 8:
						{
							for (int i = 0; i < width * height; i++)
							{
								int indx = gamma.ReadByte();
								if (indx >= 0 && indx < transArray.Length)
									transBuf.WriteByte(transArray[indx]);
								else
									transBuf.WriteByte((byte) 0xff);
							}
							break;
						}
					}
					// Both streams are rewound so that the mask and the image data are later read
					// from their start.
					transBuf.Position = 0;
					gamma.Position = 0;
				}
				break;
			}
			case 4:
			{
				transBuf = new PDFBlockStream();
				// Separates the alpha samples into transBuf and keeps only the color samples as
				// the image data.
				gamma = this.FreePackage(gamma, transBuf);
				imageStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
				break;
			}
			case 6:
			{
				transBuf = new PDFBlockStream();
				gamma = this.FreePackage(gamma, transBuf);
				imageStream[PDFNames.ColorSpace] = PDFNames.DeviceRGB;
				break;
			}
		}
		imageStream[PDFNames.Filter] = PDFNames.FlateDecode;
		imageStream.InternalStream = ToolboxAttribute.DisposeRegistry(gamma);

		if (transBuf != null)
		{
			// The mask is added only when alpha bytes exist; FreePackage empties transBuf when
			// every alpha value is 255.
			if (transBuf.Length > 0)
			{
				PDFCosStream maskStream = new PDFCosStream();
				maskStream[PDFNames.Width] = new PDFCosNumber(width);
				maskStream[PDFNames.Height] = new PDFCosNumber(height);
				maskStream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
				maskStream[PDFNames.Filter] = PDFNames.FlateDecode;
				maskStream[PDFNames.Subtype] = PDFNames.Image;
				maskStream[PDFNames.ColorSpace] = PDFNames.DeviceGray;
				maskStream.InternalStream = ToolboxAttribute.DisposeRegistry(transBuf);

				imageStream[PDFNames.SMask] = maskStream;
			}
		}
		return imageStream;
	}

	/// <summary>
	/// Unlike the image-data loop, this stops quietly on a zero-length read instead of throwing.
	/// </summary>
	private static void CopyChunkData(Stream stream, PDFBlockStream target, byte[] buf, int dataLen)
	{
		while (dataLen > 0)
		{
			int got = stream.Read(buf, 0, Math.Min(dataLen, buf.Length));
			if (got <= 0)
				break;
			target.Write(buf, 0, got);
			dataLen -= got;
		}
	}

	/// <summary>
	/// Reads rows of interleaved color and alpha samples. It copies each pixel's color bytes into
	/// targetRow and, when alpha is given, writes one alpha byte per pixel.
	/// </summary>
	private PDFBlockStream FreePackage(Stream source, Stream alpha)
	{
		PDFBlockStream result = new PDFBlockStream();
		bool hasAlpha = false;
		int channels = tp == 4 ? 1 : 3;
		// Row sizes in bytes; for example, width 10 at 8 bits with 3 channels gives 40 source
		// bytes and 30 target bytes.
		int sourceLength = (channels + 1) * width * bpc / 8;
		int targetLength = channels * width * bpc / 8;
		byte[] sourceRow = new byte[sourceLength];
		byte[] targetRow = new byte[targetLength];
		int label = 255;
		while (source.Read(sourceRow, 0, sourceRow.Length) > 0)
		{
			for (int i = 0; i < width; i++)
				System.Array.Copy(sourceRow, i * (channels + 1) * bpc / 8, targetRow, i * channels * bpc / 8, channels * bpc / 8);
			if (alpha != null)
			{
				for (int i = 0; i < width; i++)
				{
					if (bpc == 8)
					{
						label = (int) sourceRow[i * (channels + 1) + channels];
						label &= 0xff;
					}
					else if (bpc == 16)
					{
						int b1 = (int) sourceRow[i * (channels + 1) * 16 / 8 + channels * 16 / 8];
						int b2 = (int) sourceRow[i * (channels + 1) * 16 / 8 + channels * 16 / 8 + 1];
						// For 16-bit samples, only the first of the two alpha bytes becomes the
						// mask value.
						label = b1 & 0xff;
					}
					alpha.WriteByte((byte) label);
					if (label != 255)
						hasAlpha = true;
				}
			}
			result.Write(targetRow, 0, targetRow.Length);
		}
		// A fully opaque image leaves alpha empty, so DisposeRegistry adds no mask.
		if (!hasAlpha)
			alpha.SetLength(0);
		result.Position = 0;
		return result;
	}
	}
}
