/*
 * Reads a Type 1 font from a .pfb file, checks its three segment headers, joins the segment bodies
 * into one buffer and returns that buffer passed through pdf4net_symbol00007. The header lengths
 * come back through segmentLengths.
 */
using System;
using System.IO;

namespace pdf4net_symbol00003
{
    internal class Type1FontReader
    {
        internal Type1FontReader()
        {
        }

        internal static MemoryStream ReadPfbFile(string fileName, out int[] segmentLengths)
        {
            if (!fileName.ToLower().EndsWith(".pfb"))
                throw new Exception("The '" + fileName + "' file does not have .pfb extension.");
            FileStream fileStream;
            BinaryReader binaryReader;
            try
            {
                fileStream = new FileStream(fileName, FileMode.Open, FileAccess.Read, FileShare.Read);
                binaryReader = new BinaryReader(fileStream, System.Text.Encoding.ASCII);
            }
            catch (Exception exc)
            {
                throw new Exception("Can not open file '" + fileName + "' for reading. Error: " + exc.Message);
            }
            int fileLength = (int)fileStream.Length;
            int segmentLength = 0;
            // Each of the three headers is 6 bytes (marker, type and a 4-byte length), so 18
            // header bytes are left out of the font data.
            MemoryStream fontData = new MemoryStream(fileLength - 18);
            segmentLengths = new int[3];
            // The expected segment types are, in order, ASCII (1), binary (2) and ASCII (1).
            byte[] segmentTypes = new byte[]
            {
        (byte) 1,
        (byte) 2,
        (byte) 1
            };
            try
            {
                for (int i = 0; i < 3; ++i)
                {
                    if (binaryReader.ReadByte() != 128)
                        throw new Exception("Section " + i.ToString() + " identifier is invalid in file '" + fileName + "'");
                    if (binaryReader.ReadByte() != segmentTypes[i])
                        throw new Exception("Section " + i.ToString() + " type is onvalid in file '" + fileName + "'");
                    // The length is little-endian, so the bytes 0x10 0x27 0x00 0x00 give 10000.
                    segmentLength = binaryReader.ReadByte();
                    segmentLength += binaryReader.ReadByte() << 8;
                    segmentLength += binaryReader.ReadByte() << 16;
                    segmentLength += binaryReader.ReadByte() << 24;
                    segmentLengths[i] = segmentLength;
                    int count = segmentLength;
                    if (i == 2)
                        count = fileLength - 18 - segmentLengths[0] - segmentLengths[1];
                    byte[] buffer = binaryReader.ReadBytes(count);
                    fontData.Write(buffer, 0, count);
                }
                fileStream.Close();
                MemoryStream compressedData = new MemoryStream();
                global::pdf4net_symbol00002.pdf4net_symbol00007 compressor = new global::pdf4net_symbol00002.pdf4net_symbol00007(compressedData, new global::pdf4net_symbol00007.pdf4net_symbol000061(1));
                compressor.Write(fontData.ToArray(), 0, (int)fontData.Length);
                compressor.Flush();
                compressor.pdf4net_symbol00001();
                return compressedData;
            }
            catch (Exception ex)
            {
                // Read and compression failures are rethrown as a plain Exception that carries
                // only the original message.
                throw new Exception(ex.Message);
            }
            finally
            {
                try
                {
                    // The stream is closed again here to cover failure paths, and any error from
                    // closing is ignored.
                    fileStream.Close();
                }
                catch
                {
                }
            }
        }
    }
}
