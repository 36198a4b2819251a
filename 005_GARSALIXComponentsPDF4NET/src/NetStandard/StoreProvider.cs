/*
 * Unpacks a three-segment font file in which each segment has a 6-byte header: a 0x80 marker, a
 * type byte and a 4-byte little-endian length. Segment data is copied without its header into one
 * block stream, and the declared lengths are returned through sectionLengths. The third segment's
 * extent comes from the file length instead of its header.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Provides helper methods for processing fonts.
    /// </summary>
    internal class StoreProvider
    {
        /// <summary>
        /// Parses the font file.
        /// </summary>
        /// <param name="stream">The stream.</param>
        /// <param name="sectionLengths">The lengths of the font file sections.</param>
        internal static PDFBlockStream GenerateContext(Stream stream, out int[] sectionLengths)
        {
            int fileLength = (int)stream.Length;
            int length = 0;

            PDFBlockStream bos = new PDFBlockStream();
            sectionLengths = new int[3];

            // Expected segment types, in order, for segments 0, 1 and 2.
            byte[] sectionIdArray = new byte[] { 0x01, 0x02, 0x01 };

            for (int i = 0; i < 3; i++)
            {
                // ReadByte returns -1 at the end of the stream, so a truncated file also fails
                // this check.
                if (stream.ReadByte() != 0x80)
                {
                    throw new Exception("Section " + i + " identifier is invalid in PDF stream");
                }

                if (stream.ReadByte() != sectionIdArray[i])
                {
                    throw new Exception("Section " + i + " type is invalid in PFB stream");
                }

                // Little-endian assembly: bytes 0x10, 0x27, 0, 0 give 10000.
                length = stream.ReadByte();
                length += stream.ReadByte() << 8;
                length += stream.ReadByte() << 16;
                length += stream.ReadByte() << 24;

                sectionLengths[i] = length;

                int sectionLength = length;
                // For the last segment, the size is the file length minus the three 6-byte headers
                // and the first two lengths. A 20018-byte file with lengths 10000 and 5000 gives
                // 5000, while sectionLengths[2] keeps the declared value.
                if (i == 2)
                {
                    sectionLength = fileLength - 18 - sectionLengths[0] - sectionLengths[1];
                }

                // Rejects negative sizes and sizes larger than the bytes left in the stream.
                if (sectionLength < 0 || sectionLength > fileLength - stream.Position)
                {
                    throw new Exception("Section " + i + " length is invalid in PFB stream");
                }

                byte[] sectionBytes = new byte[sectionLength];
                // Stream.Read may return fewer bytes than requested, so the loop repeats until the
                // buffer is full or the stream ends.
                int read = 0, n;
                while (read < sectionBytes.Length && (n = stream.Read(sectionBytes, read, sectionBytes.Length - read)) > 0) read += n;
                bos.Write(sectionBytes, 0, sectionLength);
            }

            return bos;
        }


    }


}
