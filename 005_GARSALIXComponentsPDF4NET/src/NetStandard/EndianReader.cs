/*
 * Base for readers that wrap a stream: it passes single bytes and raw byte runs straight through.
 * Its integer methods return fixed placeholder values, which the big- and little-endian subclasses
 * override.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    class EndianReader
    {
        protected Stream parent;

        internal EndianReader(Stream stream)
        {
            parent = stream;
        }

        internal Stream BaseStream
        {
            get { return parent; }
        }

        internal virtual int ReadByte()
        {
            return parent.ReadByte();
        }

        /// <summary>
        /// Makes one Read call. Returns null at end of stream, or an array trimmed to the bytes
        /// read when fewer than count arrive.
        /// </summary>
        internal byte[] ReadBytes(int count)
        {
            // ReadBytes(0) also returns null, because Read then reports zero bytes.
            byte[] tmphash = new byte[count];

            int bytesread = parent.Read(tmphash, 0, tmphash.Length);

            if (bytesread <= 0)
                return null;

            if (bytesread != count)
            {
                byte[] tmpbuf = new byte[bytesread];
                Buffer.BlockCopy(tmphash, 0, tmpbuf, 0, bytesread);
                tmphash = tmpbuf;
            }

            return tmphash;
        }

        /// <summary>
        /// These return fixed values without reading, so nothing is consumed from the stream.
        /// </summary>
        internal virtual short ReadInt16()
        {
            return -1;
        }
        internal virtual ushort ReadUInt16()
        {
            return 0;
        }
        internal virtual int ReadInt32()
        {
            return -1;
        }
        internal virtual uint ReadUInt32()
        {
            return 0;
        }
    }
}
