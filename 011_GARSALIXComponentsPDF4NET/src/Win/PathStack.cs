using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
    /// Reads big-endian integers, most significant byte first, through an 8-byte scratch buffer.
    /// </summary>
    internal class PathStack : SymbolStream
    {
        private byte[] buffer;

        internal PathStack(Stream source)
            : base(source)
        {
            this.buffer = new byte[8];
        }

        internal override short DetachIcon()
        {
            // The number of bytes Read actually returns is not checked; on a short read stale
            // bytes in buffer are used.
            dataHeader.Read(buffer, 0, 2);
            return (short)(buffer[1] + buffer[0] * 256);
        }

        internal override ushort CloneFile()
        {
            dataHeader.Read(buffer, 0, 2);
            return (ushort)(buffer[1] + buffer[0] * 256);
        }

        internal override int PrintPlugin()
        {
            dataHeader.Read(buffer, 0, 4);
            // Bytes 00 00 01 02 give 258; a leading byte of 0x80 or more overflows into a negative
            // int.
            return buffer[3] + buffer[2] * 256 + buffer[1] * 256 * 256 + buffer[0] * 256 * 256 * 256;
        }

        internal override uint DetachDeployment()
        {
            dataHeader.Read(buffer, 0, 4);
            return buffer[3] + buffer[2] * 256u + buffer[1] * 256u * 256u + buffer[0] * 256u * 256u * 256u;
        }
    }
}
