/*
 * Decodes one GIF image block into one-byte-per-pixel palette indices and wraps them as a PDF
 * Indexed image. Read parses the image descriptor, an optional local colour table that replaces
 * the palette given to the constructor, the LZW minimum code size and the chained data sub-blocks,
 * which it concatenates into imageData. CreateImageStream must come after a successful Read: it
 * runs DecodeLzwData over imageData, which also undoes interlacing, then builds the image
 * dictionary, a colour-key mask for the transparent index and the palette stream.
 */
using System;
using System.IO;

using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	/// <summary>
	/// Encapsulates an internal GIF image decoder.
	/// </summary>
	internal class GifFrame
	{
		private int left;
		private int top;
		private int width;
		private int height;
		private int reserved;
		/// <summary>
		/// RGB triples; comes from the constructor unless Read finds a local table.
		/// </summary>
		private byte[] palette;
		private bool interlaced;
		/// <summary>
		/// Between 0 and 11 after a successful Read.
		/// </summary>
		private int minCodeSize;
		/// <summary>
		/// -1 means no transparent colour.
		/// </summary>
		private int transparentIndex;
		private PDFBlockStream imageData;

		/// <summary>
		/// Initializes an instance of the GIF image decoder.
		/// </summary>
		/// <param name="reserved">Value kept by the decoder.</param>
		/// <param name="transparentIndex">Index of the transparent color, or -1 if there is none.</param>
		/// <param name="palette">The color table.</param>
		internal GifFrame (int reserved, int transparentIndex, byte[] palette)
		{
			this.reserved = reserved;
			this.transparentIndex = transparentIndex;
			this.palette = palette;
			this.imageData = new PDFBlockStream();
		}

		/// <summary>
		/// Gets width of the image.
		/// </summary>
		internal int Width
		{
			get 
			{
				return width;
			}
		}

		/// <summary>
		/// Gets height of the image.
		/// </summary>
		internal int Height
		{
			get 
			{
				return height;
			}
		}

		/// <summary>
		/// Reads the image descriptor and the LZW-compressed image data from the stream.
		/// </summary>
		/// <param name="srcStm">The source stream.</param>
		/// <returns><b>true</b> if succeeded, otherwise - <b>false</b>.</returns>
		internal bool Read(System.IO.Stream srcStm)
		{
			LittleEndianReader reader = new LittleEndianReader(srcStm);
			this.left   = reader.ReadUInt16();
			this.top    = reader.ReadUInt16();
			this.width  = reader.ReadUInt16();
			this.height = reader.ReadUInt16();

			// Guards width*height, which later sizes the pixel buffer; 65535 by 65535 exceeds
			// int.MaxValue and is rejected.
			if (this.width < 0 || this.height < 0 || (long)this.width * this.height > int.MaxValue)
			{
				return false;
			}

			byte val2 = (byte)reader.ReadByte();

			bool isPalette = (val2 & 0x80) == 0x80;
			// Bit 7 flags a local table, bit 6 flags interlace, and the low 3 bits give the table
			// size: 0 means 2 entries, 7 means 256.
			int colorCount = 1 << ((val2 & 0x07) + 1);
			
			if (isPalette)
			{
				// A local table replaces the palette passed to the constructor.
				this.palette = new byte[3 * colorCount];
			}
			interlaced = (val2 & 0x40) == 0x40;
			
			if(isPalette)
			{
				if (srcStm.Read(palette, 0, palette.Length) != palette.Length)
				{
					return false;
				}
			}

			minCodeSize = srcStm.ReadByte();

			// -1 means the stream ended; a value above 11 would start with codes wider than 12
			// bits.
			if (minCodeSize == -1 || minCodeSize > 11)
			{
				return false;
			}

			// Sub-blocks are a length byte followed by that many bytes; a zero length, or -1 at
			// end of stream, stops the loop.
			int blockSize = srcStm.ReadByte();

			byte[] buffer = new byte[255];

			while (blockSize > 0)
			{
				if (srcStm.Read(buffer, 0, blockSize) == blockSize)
				{
					imageData.Write(buffer, 0, blockSize);
				}
				else
				{
					return false;
				}
				blockSize = srcStm.ReadByte();
			}

			// Rewound so DecodeLzwData reads from the first data byte.
			imageData.Position = 0;
			return true;
		}

		/// <summary>
		/// Returns a instance of <see cref="PDFCosStream"/> created on the base of the decoded GIF image.
		/// </summary>
		/// <param name="ptr_2d">Not used.</param>
		/// <returns>A instance of <see cref="PDFCosStream"/>.</returns>
		internal PDFCosStream CreateImageStream(bool ptr_2d)
		{
			//create stream
			PDFCosStream stream = new PDFCosStream();
			stream[PDFNames.Filter] = PDFNames.FlateDecode;
			stream[PDFNames.Subtype] = PDFNames.Image;
			stream[PDFNames.Width] = new PDFCosNumber(width);
			stream[PDFNames.Height] = new PDFCosNumber(height);
			// Always one byte per pixel index, whatever the palette size.
			stream[PDFNames.BitsPerComponent] = new PDFCosNumber(8);
			stream.InternalStream = Filter.ConnectQueue(DecodeLzwData());

			// A color-key range of [i i] hides only pixels whose index equals transparentIndex.
			if (transparentIndex != -1)
			{
				PDFCosArray array = new PDFCosArray();
				array.Add(new PDFCosNumber(transparentIndex));
				array.Add(new PDFCosNumber(transparentIndex));
				stream[PDFNames.Mask] = array;
			}

			PDFCosStream colorSpaceStream = new PDFCosStream();
			colorSpaceStream[PDFNames.Filter] = PDFNames.FlateDecode;
			colorSpaceStream.InternalStream = Filter.ConnectQueue(new MemoryStream(palette));
			
			PDFCosArray colorSpace = new PDFCosArray();
			colorSpace.Add(PDFNames.Indexed);
			colorSpace.Add(PDFNames.DeviceRGB);
			// The highest valid index is the entry count minus one, so 256 entries give 255.
			colorSpace.Add(new PDFCosNumber(palette.Length / 3 - 1));
			colorSpace.Add(colorSpaceStream);

			stream[PDFNames.ColorSpace] = colorSpace;
			
			return stream;
		}

		/// <summary>
		/// prefix[c] links code c to its preceding code and decoderStack[c] holds the last byte of
		/// its string. The array named suffix is the output stack: each string is pushed in reverse
		/// and one byte is popped per pixel. Decoding stops after width*height bytes, on the end
		/// code, or on a code beyond the next free slot.
		/// </summary>
		private PDFStream DecodeLzwData()
		{
			PDFMemoryStream image = new PDFMemoryStream(width * height);

			int rowOffset = width * height;

			int codeLength = minCodeSize + 1;
			int clearCode = 1 << minCodeSize;
			int eodCode = clearCode + 1;
			int availableCode = eodCode + 1;

			int code = -1;
			int oldCode = -1;
			// With minCodeSize 2: codeLength 3, clear code 4, end code 5, first free code 6, mask
			// 7.
			int codeMask = ((1 << codeLength) - 1);

			int bitPos = 0;
			int[] prefix = new int[4096];
			int[] decoderStack = new int[4096];
			int[] suffix = new int[4097];

			int stackPointer = 0;

			int bufferOffset = 0;
			int inputCode = 0;
			int data = 0;
			int first = -1;

			for (code = 0; code < clearCode; code++)
			{
				prefix[code] = 0;
				decoderStack[code] = (byte)code;
			}

			while (bufferOffset < rowOffset)
			{
				if (stackPointer == 0)
				{
					if (bitPos < codeLength)
					{
						// Bits are gathered least-significant first, so each new byte sits above
						// the bits already held.
						inputCode += imageData.ReadByte() << bitPos;
						bitPos += 8;
						continue;
					}

					code = inputCode & codeMask;
					inputCode >>= codeLength;
					bitPos -= codeLength;

					if (code > availableCode || code == eodCode)
					{
						break;
					}

					// A clear code resets the code width and dictionary without emitting output.
					if (code == clearCode)
					{
						codeLength = minCodeSize + 1;
						codeMask = (1 << codeLength) - 1;
						availableCode = clearCode + 2;
						oldCode = -1;
						continue;
					}

					// The first code after a clear is a single byte and is emitted directly.
					if (oldCode == -1)
					{
						suffix[stackPointer++] = decoderStack[code];
						oldCode = code;
						data = code;

						continue;
					}

					first = code;

					// The code is not in the table yet, so its string is the previous string plus
					// that string's first byte.
					if (code == availableCode)
					{
						suffix[stackPointer++] = (byte)data;
						code = oldCode;
					}

					// Follows the prefix chain, pushing bytes until a root code is reached.
					while (code > clearCode)
					{
						suffix[stackPointer++] = decoderStack[code];
						code = prefix[code];
					}

					data = decoderStack[code];

					if (availableCode > 4096)
					{
						break;
					}

					suffix[stackPointer++] = decoderStack[code];

					// Adds the new entry and widens codes when the next code reaches 2^codeLength,
					// capped at 12 bits.
					if (availableCode < 4096)
					{
						prefix[availableCode] = oldCode;
						decoderStack[availableCode] = data;
						availableCode++;

						if (availableCode == codeMask + 1 && availableCode < 4096)
						{
							codeLength++;
							codeMask = (1 << codeLength) - 1;
						}
					}

					oldCode = first;
				}
 
				// Pops one byte per iteration, so a string spans several loop passes before the
				// next code is read.
				stackPointer--;
				image.WriteByte((byte)suffix[stackPointer]);
				bufferOffset++;
			}

			if (interlaced)
			{
				byte[] pixels = image.Buffer;
				byte[] transposedData = new byte[rowOffset];

				// Start/step pairs for the four passes: rows 0,8,16…; 4,12…; 2,6…; 1,3,5….
				int[] countDiff = { 0, 8, 4, 8, 2, 4, 1, 2 };
				int k = 0;
				int line = 0;
				
				for (int pass = 0; pass < 4; pass++)
				{
					// Rows in this pass; for height 10, pass 0 gives (10-0+8-1)/8 = 2, meaning
					// rows 0 and 8.
					k = (height - countDiff[2 * pass] + countDiff[2 * pass + 1] - 1) / countDiff[2 * pass + 1];

					for (bufferOffset = 0; bufferOffset < k; bufferOffset++)
					{
						// Decoded rows are stored in pass order, so row `line` is copied to its
						// real position.
						Buffer.BlockCopy(pixels, line * width, transposedData, (countDiff[2 * pass] + countDiff[2 * pass + 1] * bufferOffset) * width, width);
						line = line + 1;
					}
				}

				Buffer.BlockCopy(transposedData, 0, pixels, 0, rowOffset);
			}

			image.Position = 0;
			return image;
		}
	}
}
