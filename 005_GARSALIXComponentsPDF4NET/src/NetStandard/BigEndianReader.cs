/*
 * Reads big-endian 16- and 32-bit integers from the base stream, most significant byte first,
 * overriding the base class's fixed results. Each method loops because Stream.Read may return
 * fewer bytes than asked. It throws EndOfStreamException if the stream ends before the value is
 * complete.
 */
using GARSALIX.Components.PDF4NET.NetStandard;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class BigEndianReader : EndianReader
    {
        /// <summary>
        /// Scratch buffer reused by every read, of which only the first two or four bytes are used.
        /// </summary>
        byte[] cache;

        internal BigEndianReader(Stream stream)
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
            // Bytes 01 02 give 1*256 + 2 = 258.
            return (short)(cache[1] + cache[0] * 256);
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
            return (ushort)(cache[1] + cache[0] * 256);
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
            // Bytes 00 01 00 02 give 1*65536 + 2 = 65538.
            return cache[3] + cache[2] * 256 + cache[1] * 256 * 256 + cache[0] * 256 * 256 * 256;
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
            return (uint)(cache[3] + cache[2] * 256 + cache[1] * 256 * 256 + cache[0] * 256 * 256 * 256);
        }
    }
}
