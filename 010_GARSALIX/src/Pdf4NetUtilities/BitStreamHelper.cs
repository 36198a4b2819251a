/*
 * Reads bit fields most significant bit first from a byte stream, and writes integers most
 * significant byte first; the bit cursor lives in the caller's byte and unread-bit count, which
 * are passed by reference on every call.
 */
using System.IO;

namespace Pdf4NetUtilities
{
    class BitStreamHelper
    {
        #region Static members
        /// <summary>
        /// Entry n has its low n bits set, for n from 0 to 8.
        /// </summary>
        static byte[] BitMasks = new byte[] { 0, 1, 3, 7, 15, 31, 63, 127, 255 };

        /// <summary>
        /// c holds the current byte and g how many of its low bits are still unread; the method
        /// returns false only when the single-byte path refills at end of stream.
        /// </summary>
        public static bool ReadBits(int bitCount, BinaryReader b, ref byte c, ref int g, out int h)
        {
            bool k = true;
            h = 0;
            int m = 0;
            int n = 0;
            if (bitCount <= g)
            {
                m = g - bitCount;
                n = bitCount;
                h = ((c >> m) & BitMasks[n]);
                g = g - bitCount;
                if (g == 0)
                {
                    int buf = b.BaseStream.ReadByte();
                    if (buf >= 0)
                    {
                        c = (byte)buf;
                        g = 8;
                    }
                    else
                    {
                        k = false;
                    }
                }
            }
            else
            {
                // Example: with g=3 and low bits 110, reading bitCount=5 takes 110 shifted left by
                // 2, then the top 2 bits 01 of the next byte, giving 11001 = 25 and leaving g=6.
                n = g;
                m = 0;
                int d = g;
                int e = bitCount - d;
                while (true)
                {
                    int f = ((c >> m) & BitMasks[n]);
                    f <<= e;
                    h = h + f;
                    bitCount -= d;
                    if (bitCount == 0)
                    {
                        // A read that ends exactly on a byte boundary loads the next byte, as the
                        // refill above does, but here end of stream throws instead.
                        if (g == 8) c = b.ReadByte();
                        break;
                    }
                    else
                    {
                        c = b.ReadByte();
                        g = 8;
                        if (bitCount >= 8)
                        {
                            d = 8;
                            n = 8;
                            e = bitCount - d;
                        }
                        else
                        {
                            d = bitCount;
                            n = d;
                            m = 8 - d;
                            e = 0;
                            g = g - d;
                        }
                    }
                }
            }

            return k;
        }
        internal static void WriteBigEndian(Stream b, int c)
        {
            b.WriteByte((byte)((c >> 24) & 0xFF));
            b.WriteByte((byte)((c >> 16) & 0xFF));
            b.WriteByte((byte)((c >> 8) & 0xFF));
            b.WriteByte((byte)(c & 0xFF));
        }

        /// <summary>
        /// Masking drops the sign extension that the shift gives a negative value.
        /// </summary>
        internal static void WriteBigEndian(Stream b, short c)
        {
            b.WriteByte((byte)((c >> 8) & 0xFF));
            b.WriteByte((byte)((c) & 0xFF));
        }


        #endregion
    }
}
