/*
 * Little-endian counterpart of PathStack: reads signed and unsigned 16-bit and 32-bit values from
 * dataHeader with the first byte least significant.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class SolutionCollection : SymbolStream
    {
        private byte[] buffer;

        internal SolutionCollection(Stream source)
            : base(source)
        {
            this.buffer = new byte[8];
        }

        internal override short DetachIcon()
        {
            // Read may return fewer bytes than requested, so the loop asks only for the bytes
            // still missing.
            for (int read = 0, n; read < 2; read += n)
            {
                n = dataHeader.Read(buffer, read, 2 - read);
                if (n <= 0)
                {
                    throw new EndOfStreamException();
                }
            }
            // Bytes 02 01 give 258; a stream that ends first throws rather than leave stale
            // buffer bytes.
            return (short)(buffer[0] + buffer[1] * 256);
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
            // Bytes FE FF give 65534 here, while DetachIcon casts the same sum to short and
            // returns -2.
            return (ushort)(buffer[0] + buffer[1] * 256);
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
            // The last byte is multiplied up in int, so a value of 0x80 or more wraps negative in
            // an unchecked context; FE FF FF FF reads as -2.
            return buffer[0] + buffer[1] * 256 + buffer[2] * 256 * 256 + buffer[3] * 256 * 256 * 256;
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
            // With uint factors, FE FF FF FF gives 4294967294.
            return buffer[0] + buffer[1] * 256u + buffer[2] * 256u * 256u + buffer[3] * 256u * 256u * 256u;
        }
    }
}
