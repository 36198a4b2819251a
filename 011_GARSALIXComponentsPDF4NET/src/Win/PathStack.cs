/*
 * Reads big-endian signed and unsigned 16-bit and 32-bit values from the base stream dataHeader,
 * with the first byte most significant. SolutionCollection repeats these members in little-endian
 * order.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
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
            // Read may return fewer bytes than asked for, so it is repeated until the value is
            // complete; a stream that ends first throws rather than leave stale bytes in buffer.
            for (int read = 0, n; read < 2; read += n)
            {
                n = dataHeader.Read(buffer, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Bytes 01 02 give 258; bytes FF FE give 65534, which the cast to short turns into -2.
            return (short)(buffer[1] + buffer[0] * 256);
        }

        internal override ushort CloneFile()
        {
            for (int read = 0, n; read < 2; read += n)
            {
                n = dataHeader.Read(buffer, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            return (ushort)(buffer[1] + buffer[0] * 256);
        }

        internal override int PrintPlugin()
        {
            for (int read = 0, n; read < 4; read += n)
            {
                n = dataHeader.Read(buffer, read, 4 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // A first byte of 0x80 or more pushes the sum past int.MaxValue. In an unchecked
            // context it wraps to the matching negative value, so FF FF FF FE reads as -2.
            return buffer[3] + buffer[2] * 256 + buffer[1] * 256 * 256 + buffer[0] * 256 * 256 * 256;
        }

        internal override uint DetachDeployment()
        {
            for (int read = 0, n; read < 4; read += n)
            {
                n = dataHeader.Read(buffer, read, 4 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // The 256u factors keep this sum in uint, so FF FF FF FE gives 4294967294.
            return buffer[3] + buffer[2] * 256u + buffer[1] * 256u * 256u + buffer[0] * 256u * 256u * 256u;
        }
    }
}
