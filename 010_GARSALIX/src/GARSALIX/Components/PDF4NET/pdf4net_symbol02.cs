/*
 * Reads bit fields of any width from a byte stream, most significant bit first, and writes 32-bit
 * and 16-bit integers in big-endian byte order. The reader keeps no state of its own. The caller
 * holds the current byte and the count of its unread low-order bits, and passes both by reference
 * on every call, so consecutive reads must share the same pair.
 */
using System.IO;

namespace GARSALIX.Components.PDF4NET
{
    internal class pdf4net_symbol02
    {
        /// <summary>
        /// Entry n masks the lowest n bits, so indexes 0 through 8 are valid and each step never
        /// needs more than one byte's mask.
        /// </summary>
        private static byte[] bitMasks = new byte[] { 0, 1, 3, 7, 15, 31, 63, 127, 255 };

        #region Methods
        /// <summary>
        /// Reads a number of bits.
        /// </summary>
        /// <param name="bitCount">The number of bits to read.</param>
        /// <param name="reader">The reader providing the bytes.</param>
        /// <param name="currentByte">The byte currently being read.</param>
        /// <param name="bitsLeft">The number of unread bits in the current byte.</param>
        /// <param name="value">The value that was read.</param>
        /// <returns>False if the end of the stream was reached.</returns>
        public static bool pdf4net_symbol00(int bitCount, BinaryReader reader, ref byte currentByte, ref int bitsLeft, out int value)
        {
            bool ok = true;
            value = 0;
            int shift = 0;
            int maskIndex = 0;
            // Fast case where all wanted bits sit in the current byte: with bitsLeft 5 and
            // bitCount 3 the shift is 2, so bits 4 to 2 are returned and 2 bits remain.
            if (bitCount <= bitsLeft)
            {
                shift = bitsLeft - bitCount;
                maskIndex = bitCount;
                value = (currentByte >> shift & bitMasks[maskIndex]);
                bitsLeft = bitsLeft - bitCount;
                // Once the byte is used up the next one is preloaded, so a false result here means
                // the value is valid but the stream has ended.
                if (bitsLeft == 0)
                {
                    int next = reader.BaseStream.ReadByte();
                    if (next >= 0)
                    {
                        currentByte = (byte)next;
                        bitsLeft = 8;
                    }
                    else
                    {
                        ok = false;
                    }
                }
            }
            else
            {
                // Spanning case: first every remaining bit of the current byte is placed above the
                // bits still to come. With bitsLeft 3 and bitCount 5, the low 3 bits are shifted
                // left by 2, then the top 2 bits of the next byte are added and 6 of its bits stay
                // unread.
                maskIndex = bitsLeft;
                shift = 0;
                int taken = bitsLeft;
                int shiftLeft = bitCount - taken;
                while (true)
                {
                    int part = currentByte >> shift & bitMasks[maskIndex];
                    part <<= shiftLeft;
                    value = value + part;
                    bitCount -= taken;
                    if (bitCount == 0)
                    {
                        // bitsLeft below 8 means the last byte still has unread bits, so no byte
                        // is fetched.
                        if (bitsLeft != 8)
                        {
                            break;
                        }
                        // End of stream after the last whole byte makes the method return false,
                        // but the value just read is still valid.
                        int next = reader.BaseStream.ReadByte();
                        if (next >= 0)
                        {
                            currentByte = (byte)next;
                        }
                        else
                        {
                            bitsLeft = 0;
                            ok = false;
                        }
                        break;
                    }
                    else
                    {
                        // Unlike the preload paths, BinaryReader.ReadByte throws at the end of the
                        // stream instead of returning false.
                        currentByte = reader.ReadByte();
                        bitsLeft = 8;
                        // Whole bytes are taken while at least eight bits remain; the last partial
                        // piece comes from the top of the byte, and bitsLeft records what is left
                        // below it.
                        if (bitCount >= 8)
                        {
                            taken = 8;
                            maskIndex = 8;
                            shiftLeft = bitCount - taken;
                        }
                        else
                        {
                            taken = bitCount;
                            maskIndex = taken;
                            shift = 8 - taken;
                            shiftLeft = 0;
                            bitsLeft = bitsLeft - taken;
                        }
                    }
                }
            }
            return ok;
        }

        /// <summary>
        /// Most significant byte first, so 0x01020304 is written as 01 02 03 04; the short overload
        /// does the same with two bytes.
        /// </summary>
        internal static void pdf4net_symbol00(Stream stream, int value)
        {
            stream.WriteByte((byte)((value >> 24) & 0xFF));
            stream.WriteByte((byte)((value >> 16) & 0xFF));
            stream.WriteByte((byte)((value >> 8) & 0xFF));
            stream.WriteByte((byte)((value) & 0xFF));
        }

        internal static void pdf4net_symbol00(Stream stream, short value)
        {
            stream.WriteByte((byte)((value >> 8) & 0xFF));
            stream.WriteByte((byte)((value) & 0xFF));
        }
        #endregion //Methods
    }
}
