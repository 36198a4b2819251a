using GARSALIX.Components.PDF4NET.NetStandard;
using System.IO;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Big-endian reader: bytes 0x01 0x02 give 258. All calls share one buffer, so they must not
    /// overlap.
    /// </summary>
    class BigEndianReader : EndianReader
    {
        byte[] cache;

        internal BigEndianReader(Stream stream)
            : base(stream)
        {
            this.cache = new byte[8];
        }

        internal override short ReadInt16()
        {
            int cnt = parent.Read(cache, 0, 2);
            // The cast is unchecked: 0xFF 0xFE gives 65534, which becomes -2.
            return (short)(cache[1] + cache[0] * 256);
        }

        internal override ushort ReadUInt16()
        {
            int cnt = parent.Read(cache, 0, 2);
            return (ushort)(cache[1] + cache[0] * 256);
        }

        internal override int ReadInt32()
        {
            int cnt = parent.Read(cache, 0, 4);
            // In an unchecked context the high byte wraps, so 0x80 00 00 00 reads as int.MinValue.
            return cache[3] + cache[2] * 256 + cache[1] * 256 * 256 + cache[0] * 256 * 256 * 256;
        }

        internal override uint ReadUInt32()
        {
            int cnt = parent.Read(cache, 0, 4);
            return (uint)(cache[3] + cache[2] * 256 + cache[1] * 256 * 256 + cache[0] * 256 * 256 * 256);
        }
    }
}
