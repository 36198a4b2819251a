/*
 * Static helpers that read big-endian integers and fixed-point numbers from a BinaryReader by
 * assembling the bytes high-first, rather than using the reader's own little-endian reads.
 */
using System.IO;
namespace evmelix_symbol091{
	internal class BigEndianReader
	{
        // Methods
        public BigEndianReader()
        {
        }

        public static uint TagToUInt32(string tag)
        {
            // Only the first four ASCII bytes are packed; a tag shorter than four characters makes
            // the indexing throw IndexOutOfRangeException.
            byte[] bytes= System.Text.Encoding.ASCII.GetBytes(tag);
            return
                (((uint) bytes[0]) << 0x18) | (((uint) bytes[1]) << 0x10) | (((uint) bytes[2]) << 8) | bytes[3];
        }

        public static byte ReadByte(BinaryReader reader)
        {
            return reader.ReadByte();
        }

        /// <summary>
        /// The top two bits are a signed integer and the low 14 bits the fraction: 0xC000 gives
        /// integer bits 3, sign-extended to -1, so -1.0; 0x7000 gives 1 + 12288/16384 = 1.75.
        /// </summary>
        public static double ReadF2Dot14(BinaryReader reader)
        {
            ushort value = ReadUInt16(reader);
            ushort integerPart = (ushort) (value >> 14);
            if ((integerPart & 2) == 2)
            {
                integerPart |= 0xfffe;
            }
            short signedIntegerPart = (short) integerPart;
            return (signedIntegerPart + (((float) (value & 0x3fff)) / 16384f));
        }

        public static uint ReadUInt32(BinaryReader reader)
        {
            // Near the end of the stream ReadBytes returns fewer bytes, so the indexing throws
            // instead of producing a value.
            byte[] bytes = reader.ReadBytes(4);
            return
                ((((uint) bytes[0]) << 0x18) + (((uint) bytes[1]) << 0x10) + (((uint) bytes[2]) << 8) + bytes[3]);
        }

        public static uint ReadUInt24(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(3);
            return ((((uint) bytes[0]) << 0x10) + (((uint) bytes[1]) << 8) + bytes[2]);
        }

        public static double ReadFixed(BinaryReader reader)
        {
            // Treats the 32 bits as unsigned 16.16 fixed point, so 0x00018000 gives 1.5.
            return (((float) ReadUInt32(reader)) / 65536f);
        }

        public static ushort ReadUInt16(BinaryReader reader)
        {
            byte[] bytes = reader.ReadBytes(2);
            return (ushort)((bytes[0] << 8) + bytes[1]);
        }

        public static short ReadInt16(BinaryReader reader)
        {
            return (short) ReadUInt16(reader);
        }
    }
}
