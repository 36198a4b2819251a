/*
 * Reads big-endian integers from the stream held by EditorSite. Each override fills byteBuffer
 * with exactly 2 or 4 bytes, looping because one Read may return fewer, then joins them with the
 * first byte as the most significant.
 */
using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DiskSet : EditorSite
    {
        byte[] byteBuffer;

        internal DiskSet(System.IO.Stream stream)
            : base(stream)
        {
            // Eight bytes are allocated and reused by every read; only the first two or four are
            // filled.
            byteBuffer = new byte[8];
        }

        internal override short ConnectBuilder()
        {
            for (int read = 0, n; read < 2; read += n)
            {
                n = dataCache.Read(byteBuffer, read, 2 - read);
                if (n <= 0)
                {
                    // A Read returning zero means the stream ended before the value was complete,
                    // so a partial value is never returned.
                    throw new EndOfStreamException();
                }
            }
            // Bytes 0x01 then 0x02 give 1 * 256 + 2 = 258.
            return (short)(byteBuffer[1] + byteBuffer[0] * 256);
        }

        internal override ushort FindConnection()
        {
            for (int read = 0, n; read < 2; read += n)
            {
                n = dataCache.Read(byteBuffer, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (ushort)(byteBuffer[1] + byteBuffer[0] * 256);
        }

        internal override int ReduceStore()
        {
            for (int read = 0, n; read < 4; read += n)
            {
                n = dataCache.Read(byteBuffer, read, 4 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Bytes 0x01 0x00 0x00 0x02 give 16777216 + 2 = 16777218.
            return (byteBuffer[3] + byteBuffer[2] * 256 + byteBuffer[1] * 256 * 256 + byteBuffer[0] * 256 * 256 * 256);
        }

        internal override uint ListBuilder()
        {
            for (int read = 0, n; read < 4; read += n)
            {
                n = dataCache.Read(byteBuffer, read, 4 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Same sum as ReduceStore, cast to uint so the four bytes are read as unsigned.
            return (uint)(byteBuffer[3] + byteBuffer[2] * 256 + byteBuffer[1] * 256 * 256 + byteBuffer[0] * 256 * 256 * 256);
        }
    }
}
