/*
 * Wraps a stream for reading. ReadByte and ReadBytes delegate to it, and the multi-byte readers
 * return fixed placeholder values unless a subclass overrides them.
 */
using System;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class WindowInvoker
    {
        protected Stream stream;
        internal WindowInvoker(Stream stream)
        {
            this.stream = stream;
        }

        internal Stream BaseStream
        {
            get
            {
                return stream;
            }
        }

        /** Reads a single byte */
        internal virtual int ReadByte()
        {
            return stream.ReadByte();
        }
        internal byte[] ReadBytes(int bytesToRead)
        {
            byte[] buffer = new byte[bytesToRead];
            int bytesRead = stream.Read(buffer, 0, buffer.Length);
            // A zero count or end of stream makes Read return 0, so callers must handle null.
            if (bytesRead <= 0)
                return null;
            // A single Read may return fewer bytes than requested, so the buffer is trimmed to the
            // bytes actually read.
            if (bytesRead != bytesToRead)
            {
                byte[] tmp = new byte[bytesRead];
                Buffer.BlockCopy(buffer, 0, tmp, 0, bytesRead);
                buffer = tmp;
            }
            return buffer;
        }

        internal virtual short ReadShort()
        {
            return -1;
        }

        internal virtual ushort ReadUShort()
        {
            return 0;
        }

        internal virtual int ReadOptionalByte()
        {
            return -1;
        }

        internal virtual uint ReadUInt()
        {
            return 0u;
        }
    }
}
