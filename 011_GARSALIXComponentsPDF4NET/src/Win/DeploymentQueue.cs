/*
 * Reads three consecutive segments, which the comments call the pfb layout, and concatenates their
 * payloads into one PDFBlockStream. Each segment starts with the byte 128, a type byte that must
 * be 1, 2 and 1 in turn, and a four-byte little-endian length. The declared lengths are returned
 * through segmentLengths so the caller can locate each segment inside the combined data.
 */
using System;
using GARSALIX.Components.PDF4NET.Core;
using System.IO;
namespace GARSALIX.Components.PDF4NET.Win
{
    class DeploymentQueue
    {
        internal static PDFBlockStream CleanVector(Stream stream, out int[] segmentLengths)
        {
            // Uses Length and Position, so the stream must support both and be positioned at the
            // first segment header.
            int streamLength = (int)stream.Length;
            int segmentLength = 0;

            PDFBlockStream blockStream = new PDFBlockStream();
            
            segmentLengths = new int[3];
            byte[] segmentTypes = new byte[] { 1, 2, 1 }; //the data type of every segment.
            for (int i = 0; i < 3; i++) //process the three segments of the pfb file.
            {
                if (stream.ReadByte() != 128)
                {
                    throw new Exception(FileAttribute.DisablePackage(74096) + i.ToString() 
                        + FileAttribute.DisablePackage(74113));
                }

                if (stream.ReadByte() != segmentTypes[i])
                {
                    throw new Exception(FileAttribute.DisablePackage(74096) + i.ToString()
                        + FileAttribute.DisablePackage(74186));
                }

                //read low byte first.
                segmentLength = stream.ReadByte();// 0 - 255
                segmentLength += stream.ReadByte() << 8; //256 - 
                segmentLength += stream.ReadByte() << 16;//65536 - 
                segmentLength += stream.ReadByte() << 24;//16777216 - 

                //store the length of the block.
                segmentLengths[i] = segmentLength;
                //the last segment may not include length field.
                int xActualLength = segmentLength;
                if (i == 2)
                {
                    // The third segment's data length comes from what remains: the total length
                    // minus 18 header bytes (three headers of six bytes) and the first two
                    // lengths. For a 20018-byte stream with lengths 10000 and 9000 this gives
                    // 1000, whatever the third header declares; segmentLengths[2] still keeps the
                    // declared value.
                    xActualLength = streamLength - 18 - segmentLengths[0] - segmentLengths[1];
                }
                long xRemaining = streamLength - stream.Position;
                // Rejects a negative length or one larger than the unread bytes before any buffer
                // is allocated for it.
                if (xActualLength < 0 || xActualLength > xRemaining)
                {
                    throw new InvalidDataException();
                }
                byte[] xData = new byte[xActualLength];
                int xReadBytes = 0;
                // Stream.Read may return fewer bytes than requested, so the loop repeats until the
                // buffer is full; a zero return means the data ended early.
                while (xReadBytes < xData.Length)
                {
                    int xCount = stream.Read(xData, xReadBytes, xData.Length - xReadBytes);
                    if (xCount <= 0)
                    {
                        throw new InvalidDataException();
                    }
                    xReadBytes += xCount;
                }
                blockStream.Write(xData, 0, xActualLength);
            }

            return blockStream;
        }
    }
}
