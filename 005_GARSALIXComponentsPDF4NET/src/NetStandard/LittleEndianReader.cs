using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Little-endian reader: bytes 0x01 0x02 give 513.
    /// </summary>
    class LittleEndianReader : EndianReader
    {
        byte[] cache;

        internal LittleEndianReader(Stream stream)
            : base(stream)
        {
            this.cache = new byte[8];
        }

        internal override short ReadInt16()
        {
            int cnt = parent.Read(cache, 0, 2);
            return (short)(cache[0] + cache[1] * 256);
        }

        internal override ushort ReadUInt16()
        {
            int cnt = parent.Read(cache, 0, 2);
            return (ushort)(cache[0] + cache[1] * 256);
        }

        internal override int ReadInt32()
        {
            int cnt = parent.Read(cache, 0, 4);
            return cache[0] + cache[1] * 256 + cache[2] * 256 * 256 + cache[3] * 256 * 256 * 256;
        }

        internal override uint ReadUInt32()
        {
            int cnt = parent.Read(cache, 0, 4);
            // Computed in int and then cast, so 0xFF 0xFF 0xFF 0xFF wraps to -1 and becomes
            // 4294967295.
            return (uint)(cache[0] + cache[1] * 256 + cache[2] * 256 * 256 + cache[3] * 256 * 256 * 256);
        }
    }
}
