/*
 * Reads the three segments of a PFB font from a stream and copies their bodies into one
 * PDFBlockStream, leaving out the segment headers. The declared segment lengths are returned
 * through top. A bad marker, type or length throws.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Foundations;
using GARSALIX.Components.PDF4NET.Graphics.Images;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.Color;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
	//Reads the three segments of a binary Type 1 font file (PFB)
	internal class AddinAttribute
	{
		internal static PDFBlockStream IncreaseForm(Stream reader, out int[] top)
		{
			int length = (int)reader.Length;
			int blockType;
			PDFBlockStream wmfStream = new PDFBlockStream();
			top = new int[3];
			// The segment type expected in each of the three headers, in order. The byte before
			// each type must be 128.
			byte[] numbers = new byte[] { 1, 2, 1 };
			for (int i = 0; i < 3; i++)
			{
				if (reader.ReadByte() != 128)
				{
					throw new Exception("Corrupt PC_META_ESCAPE (ID=6)." + i.ToString() + " Not 80 hex");
				}
				if (reader.ReadByte() != numbers[i])
				{
					throw new Exception("Corrupt PC_META_ESCAPE (ID=6)." + i.ToString() + " Not 01,02 or 01 hex");
				}
				// The length is a 4-byte little-endian value; for example, bytes 10 02 00 00 give
				// 16 + 512 = 528.
				blockType = reader.ReadByte();
				blockType += (reader.ReadByte() << 8);
				blockType += (reader.ReadByte() << 16);
				blockType += (reader.ReadByte() << 24);
				top[i] = blockType;
				int count = blockType;
				if (i == 2)
				{
					// The last segment's declared length goes into top but is not used for
					// reading. Its body is whatever is left after three 6-byte headers (18 bytes)
					// and the first two bodies; for example, 1000 - 18 - 400 - 500 = 82.
					count = length - 18 - top[0] - top[1];
				}
				if (count < 0 || count > length - reader.Position)
				{
					throw new Exception("Corrupt PC_META_ESCAPE (ID=6)." + i.ToString() + " Invalid segment length");
				}
				byte[] first = new byte[count];
				int _ = reader.Read(first, 0, first.Length);
				wmfStream.Write(first, 0, count);
			}
			return wmfStream;
		}
	}
}
