/*
 * A plain struct of unsigned and signed 16-bit header fields plus a byte array. Copying the struct
 * copies only the Payload reference, so the copies share one array.
 */
using System;

namespace FontParsing
{
    internal struct RecordHeader
    {
        public ushort Version;

        public byte[] Payload;

        public ushort Width;

        public ushort Height;

        public ushort Stride;

        public ushort Flags;

        public short Left;

        public short Top;

        public short Right;

        public short Bottom;

        public short MinX;

        public short MinY;

        public short MaxX;
    }
}
