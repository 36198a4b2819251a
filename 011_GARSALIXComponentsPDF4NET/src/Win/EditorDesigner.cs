using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Little-endian counterpart of DiskSet: the first byte read is the least significant. Example:
    /// bytes 0x34 0x12 give 0x1234.
    /// </summary>
    internal class EditorDesigner : EditorSite
    {
        byte[] byteBuffer;

        internal EditorDesigner(System.IO.Stream stream) : base(stream)
        {
            byteBuffer = new byte[8];
        }

        internal override short ConnectBuilder()
        {
            int nBytes = dataCache.Read(byteBuffer, 0, 2);
            return (short)(byteBuffer[0] + byteBuffer[1] * 256);
        }

        internal override ushort FindConnection()
        {
            int nBytes = dataCache.Read(byteBuffer, 0, 2);
            return (ushort)(byteBuffer[0] + byteBuffer[1] * 256);
        }

        internal override int ReduceStore()
        {
            int nBytes = dataCache.Read(byteBuffer, 0, 4);
            // The first byte has weight 1, and the fourth has weight 256^3.
            return (byteBuffer[0] + byteBuffer[1] * 256 + byteBuffer[2] * 256 * 256 + byteBuffer[3] * 256 * 256 * 256);
        }

        internal override uint ListBuilder()
        {
            int nBytes = dataCache.Read(byteBuffer, 0, 4);
            return (uint)(byteBuffer[0] + byteBuffer[1] * 256 + byteBuffer[2] * 256 * 256 + byteBuffer[3] * 256 * 256 * 256);
        }
    }
}
