/*
 * Reads three segments from a stream and writes only their bodies into one PDFBlockStream. The
 * three header lengths are returned through messagesCollection. Reading starts at the stream's
 * current position, while the size checks use its total Length.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Graphics.FormattedContent;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class PcitureDictionary
	{
		public PcitureDictionary()
		{
		}

		internal static PDFBlockStream JoinConnection(Stream strm, out int[] messagesCollection)
		{
			int streamLength = (int)strm.Length;
			int segmentLength = 0;
			PDFBlockStream pDFBlockStream = new PDFBlockStream();
			messagesCollection = new int[3];
			byte[] segmentTypes = new byte[3]
			{
				1,
				2,
				1
			};
			for (int i = 0; i < 3; i++)
			{
				// Each header is the byte 128, then a type byte that must be 1, 2 and 1 in turn,
				// then a four-byte little-endian length.
				if (strm.ReadByte() != 128)
				{
					throw new Exception(AddinList.ToggleFile(74096) + i.ToString() + AddinList.ToggleFile(74113));
				}
				if (strm.ReadByte() != segmentTypes[i])
				{
					throw new Exception(AddinList.ToggleFile(74096) + i.ToString() + AddinList.ToggleFile(74186));
				}
				segmentLength = strm.ReadByte();
				segmentLength += strm.ReadByte() << 8;
				segmentLength += strm.ReadByte() << 16;
				segmentLength += strm.ReadByte() << 24;
				messagesCollection[i] = segmentLength;
				int bytesToRead = segmentLength;
				if (i == 2)
				{
					// The third body ignores its header length and takes the rest of the stream.
					// 18 is three 6-byte headers, so a 1000-byte stream with lengths 200 and 500
					// reads 282 bytes.
					bytesToRead = streamLength - 18 - messagesCollection[0] - messagesCollection[1];
				}
				if (bytesToRead < 0 || bytesToRead > strm.Length - strm.Position)
				{
					throw new EndOfStreamException();
				}
				byte[] buffer = new byte[bytesToRead];
				int totalRead = 0;
				// Read may return fewer bytes than asked for, so it loops until the buffer is full
				// and throws if the stream ends first.
				while (totalRead < buffer.Length)
				{
					int count = strm.Read(buffer, totalRead, buffer.Length - totalRead);
					if (count <= 0)
					{
						throw new EndOfStreamException();
					}
					totalRead += count;
				}
				pDFBlockStream.Write(buffer, 0, bytesToRead);
			}
			return pDFBlockStream;
		}
	}
}
