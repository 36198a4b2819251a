/*
 * Reads a font program stored as three segments, each behind a six-byte header: a 128 marker byte,
 * a type byte (1, 2, 1 in turn) and a four-byte length. It copies only the segment bodies, back to
 * back, into a PDFBlockStream and reports the header lengths through segmentLengths.
 */
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class NodeHelper
    {
        public NodeHelper()
        {
        }

        internal static PDFBlockStream SaveBookmark(Stream stream, out int[] segmentLengths)
        {
            int streamLength = (int)stream.Length;
            int segmentLength = 0;
            PDFBlockStream output = new PDFBlockStream();
            segmentLengths = new int[3];
            byte[] segmentTypes = new byte[]
			{
				1, 
				2, 
				1
			};
            for (int segment = 0; segment < 3; segment++)
            {
                if (stream.ReadByte() != 128)
                {
                    throw new Exception(BookmarkSet.UnregisterPartition(78369) + segment.ToString() + BookmarkSet.UnregisterPartition(78386));
                }
                if (stream.ReadByte() != (int)segmentTypes[segment])
                {
                    throw new Exception(BookmarkSet.UnregisterPartition(78369) + segment.ToString() + BookmarkSet.UnregisterPartition(78459));
                }
                segmentLength = stream.ReadByte();
                // Length bytes are little-endian: bytes 0x10 0x02 0x00 0x00 give 16 + 2·256 = 528.
                segmentLength += stream.ReadByte() << 8;
                segmentLength += stream.ReadByte() << 16;
                segmentLength += stream.ReadByte() << 24;
                segmentLengths[segment] = segmentLength;
                int length = segmentLength;
                if (segment == 2)
                {
                    // The third length is whatever the stream holds after the three 6-byte headers
                    // and the first two bodies, e.g. 1000 - 18 - 200 - 700 = 82. This assumes the
                    // stream started at position 0, and segmentLengths[2] still keeps the header's
                    // value.
                    length = streamLength - 18 - segmentLengths[0] - segmentLengths[1];
                }
                if (length < 0 || length > stream.Length - stream.Position)
                {
                    throw new Exception("Invalid length for segment " + segment.ToString() + ".");
                }
                byte[] buffer = new byte[length];
                stream.Read(buffer, 0, buffer.Length);
                output.Write(buffer, 0, length);
            }
            return output;
        }
    }
}
