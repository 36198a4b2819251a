/*
 * Little-endian counterpart of DiskSet. The same fill loops read exactly 2 or 4 bytes from the
 * stream held by EditorSite and throw EndOfStreamException if it ends first, but here the first
 * byte read is the least significant.
 */
using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class EditorDesigner : EditorSite
    {
        byte[] byteBuffer;

        internal EditorDesigner(System.IO.Stream stream) : base(stream)
        {
            // One 8-byte buffer is shared by all reads of this instance, so each call overwrites
            // the bytes of the previous value.
            byteBuffer = new byte[8];
        }

        internal override short ConnectBuilder()
        {
            for (int read = 0, n; read < 2; read += n)
            {
                n = dataCache.Read(byteBuffer, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Bytes 0x01 then 0x02 give 1 + 2 * 256 = 513, where DiskSet would give 258.
            return (short)(byteBuffer[0] + byteBuffer[1] * 256);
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
            return (ushort)(byteBuffer[0] + byteBuffer[1] * 256);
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
            // Bytes 0x02 0x00 0x00 0x01 give 2 + 1 * 16777216 = 16777218.
            return (byteBuffer[0] + byteBuffer[1] * 256 + byteBuffer[2] * 256 * 256 + byteBuffer[3] * 256 * 256 * 256);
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
            return (uint)(byteBuffer[0] + byteBuffer[1] * 256 + byteBuffer[2] * 256 * 256 + byteBuffer[3] * 256 * 256 * 256);
        }
    }
}
