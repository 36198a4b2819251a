/*
 * Reads a GIF stream block by block and collects each image as a GifFrame. Decode checks the
 * signature, reads the logical screen descriptor and the optional global color table, then loops
 * over introducer bytes until a trailer byte or the end of the stream. A graphic control extension
 * leaves a transparent index, which is handed to the next frame's constructor and then cleared.
 * Comment and application extensions are skipped by their sub-blocks. Frames accumulate in one
 * list created in the constructor, so repeated Decode calls append to it.
 */
using System.Collections.Generic;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;


namespace GARSALIX.Components.PDF4NET.Imaging.Gif
{
    public class GifDecoder
	{
		#region Private members
		private byte[] temp;
		private LittleEndianReader reader;

		private int width;

		private int height;

		private byte[] globalColorTable;

		private byte colorResolution;

		private List<GifFrame> children;
		#endregion

		#region Constructor
		public GifDecoder()
		{
			this.temp = new byte[1024];
			this.children = new List<GifFrame>();
		}
		#endregion

		#region Public methods
		#region Properties
		internal List<GifFrame> Frames
		{
			get
			{
				return children;
			}
		}
		#endregion

		public void Decode(Stream input)
		{
			this.reader = new LittleEndianReader(input);
			if (!IsGifSignature(input))
			{
				throw new GifDecodeException("Invalif GIF signature");
			}

			ReadLogicalScreenDescriptor(reader);

			// The table is only allocated when the descriptor's flag bit is set, so null means
			// there is no global table. It has to be read here because it directly follows the
			// descriptor in the stream.
			if (globalColorTable != null)
			{
				if (input.Read(globalColorTable, 0, globalColorTable.Length) != globalColorTable.Length)
				{
					throw new GifDecodeException("Invalid Global Color Table.");
				}
			}

			// -1 means no transparent color. A graphic control extension sets it, and it applies
			// only to the next image descriptor.
			int transparencyFlag = -1;


			bool cont = true;
			while (cont)
			{
				int n = input.ReadByte();

				switch (n)
				{
					case 44: // ','
						GifFrame block = new GifFrame(colorResolution, transparencyFlag, globalColorTable);
						// A frame that fails to read ends decoding, and frames already added are
						// kept.
						if (block.Read(input))
						{
							children.Add(block);
						}
						else
						{
							cont = false;
						}
						transparencyFlag = -1;
						break;

					case 59: // ';'
						cont = false;
						break;

					case -1:
						cont = false;
						break;

					case 33: // '!'
						n = input.ReadByte();
						switch (n)
						{
							case 249: // 'ù'
								// Graphic control extension
								input.ReadByte(); //block size
								int packedFields = input.ReadByte();
								// These two reads consume the delay time, which is not used.
								int i = input.ReadByte();
								input.ReadByte();
								transparencyFlag = input.ReadByte();
								// Bit 0 of the packed fields says whether the transparent index is
								// valid. When it is clear, the byte just read is dropped by
								// resetting to -1.
								if ((packedFields & 0x01) != 0x01)
								{
									transparencyFlag = -1;
								}
								input.ReadByte(); //block end
								break;
							case 254: // 'þ'
							case 255: // 'ÿ'
								SkipSubBlocks(input);
								break;
							case 1:
								// Plain text extension
								transparencyFlag = -1;
								SkipSubBlocks(input);
								break;
						}
						break;
				}
			}
		}

		#region Local methods
		private static void SkipSubBlocks(Stream input)
		{
			int size;
			// Each sub-block starts with a length byte. A zero length ends the chain, and -1 at
			// the end of the stream also stops the loop.
			while ((size = input.ReadByte()) > 0)
			{
				for (int j = 0; j < size; j++)
				{
					if (input.ReadByte() < 0)
					{
						return;
					}
				}
			}
		}

		/// <summary>
		/// Determines if the given buffer is a signature of a GIF file
		/// </summary>
		/// <param name="input"></param>
		/// <returns></returns>
		internal static bool IsGifSignature(Stream input)
		{
			byte[] info = new byte[6];
			int n = input.Read(info,0, 6);
			// Compares the first six bytes to fixed signature values. When the fifth byte matches
			// the first accepted value, the sixth is not checked.
			if (info[0] == 0x47)
			{
				if ((info[1] == 0x49) && (info[2] == 0x46) && (info[3] == 0x38))
				{
					return (info[4] == 0x37) || ((info[4] == 0x39) && (info[5] == 0x61));
				}
			}
			return false;

		}

		private void ReadLogicalScreenDescriptor(LittleEndianReader reader)
		{
			this.width = reader.ReadUInt16();
			this.height = reader.ReadUInt16();

			byte packedFields = (byte)reader.ReadByte();

			bool flag = (packedFields & 0x80) == 0x80;

			// The low three bits N give 2^(N+1) entries of three bytes each. For example, N = 7
			// gives 256 entries, which is a 768-byte table.
			int i = 1 << ((packedFields & 0x07) + 1);
			if (flag)
			{
				this.globalColorTable = new byte[3 * i];
	
			}

			// Bits 4-6 plus one give the color resolution passed to each frame.
			this.colorResolution = (byte)(((packedFields >> 4) & 0x07) + 1);
			// The background color index and the pixel aspect ratio are read only to advance past
			// them.
			int n = reader.ReadByte();
			int m = reader.ReadByte();
		}
		#endregion

		#endregion
	}
}
