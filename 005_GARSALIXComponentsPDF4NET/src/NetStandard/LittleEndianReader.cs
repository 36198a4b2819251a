/*
 * Reads little-endian 16- and 32-bit integers, least significant byte first, mirroring
 * BigEndianReader. Each method keeps calling Stream.Read until two or four bytes arrive, since one
 * call may return fewer. It throws EndOfStreamException if the stream ends first.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class LittleEndianReader : EndianReader
    {
        /// <summary>
        /// Scratch buffer shared by every read, of which only the first two or four bytes are used.
        /// </summary>
        byte[] cache;

        internal LittleEndianReader(Stream stream)
            : base(stream)
        {
            this.cache = new byte[8];
        }

        internal override short ReadInt16()
        {
            for (int read = 0, n; read < 2; read += n)
            {
                n = parent.Read(cache, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Bytes 02 01 give 2 + 1*256 = 258.
            return (short)(cache[0] + cache[1] * 256);
        }

        internal override ushort ReadUInt16()
        {
            for (int read = 0, n; read < 2; read += n)
            {
                n = parent.Read(cache, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (ushort)(cache[0] + cache[1] * 256);
        }

        internal override int ReadInt32()
        {
            for (int read = 0, n; read < 4; read += n)
            {
                n = parent.Read(cache, read, 4 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Bytes 02 00 01 00 give 2 + 65536 = 65538.
            return cache[0] + cache[1] * 256 + cache[2] * 256 * 256 + cache[3] * 256 * 256 * 256;
        }

        internal override uint ReadUInt32()
        {
            for (int read = 0, n; read < 4; read += n)
            {
                n = parent.Read(cache, read, 4 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (uint)(cache[0] + cache[1] * 256 + cache[2] * 256 * 256 + cache[3] * 256 * 256 * 256);
        }
    }
}
