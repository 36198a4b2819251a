using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Big-endian reader: the first byte read is the most significant. Example: bytes 0x12 0x34
    /// give 0x1234, and 0x00 0x00 0x01 0x00 gives 256.
    /// </summary>
    internal class DiskSet : EditorSite
    {
        byte[] byteBuffer;

        internal DiskSet(System.IO.Stream stream)
            : base(stream)
        {
            byteBuffer = new byte[8];
        }

        internal override short ConnectBuilder()
        {
            dataCache.Read(byteBuffer, 0, 2);
            return (short)(byteBuffer[1] + byteBuffer[0] * 256);
        }

        internal override ushort FindConnection()
        {
            int nBytes = dataCache.Read(byteBuffer, 0, 2);
            return (ushort)(byteBuffer[1] + byteBuffer[0] * 256);
        }

        internal override int ReduceStore()
        {
            int nBytes = dataCache.Read(byteBuffer, 0, 4);
            // The first byte carries the weight 256^3, and the last byte the weight 1.
            return (byteBuffer[3] + byteBuffer[2] * 256 + byteBuffer[1] * 256 * 256 + byteBuffer[0] * 256 * 256 * 256);
        }

        internal override uint ListBuilder()
        {
            int nBytes = dataCache.Read(byteBuffer, 0, 4);
            return (uint)(byteBuffer[3] + byteBuffer[2] * 256 + byteBuffer[1] * 256 * 256 + byteBuffer[0] * 256 * 256 * 256);
        }
    }
}
