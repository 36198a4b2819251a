/*
 * Growable bit buffer that appends bits most significant first into bytes. It starts at 32 bytes
 * and doubles when full. AppendBit, AppendBits and AppendBitArray all store through AppendByte,
 * and bitCount marks how many bits are valid. GetBit and ToString read only within that count.
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    sealed class ServerEventArgs
    {
        private int bitCount = 0;
        private byte[] bitArray;
        private const int outputRange = 0x20;
        internal ServerEventArgs()
        {
            bitCount = 0;
            bitArray = new byte[outputRange];
        }

        /// <summary>
        /// 
        /// </summary>
        /// <param name="index">bit index to test</param>
        /// <returns>1 if the bit at the given index is set, otherwise 0</returns>
        internal int GetBit(int index)
        {
            if (index < 0 || index >= bitCount)
            {
                throw new IndexOutOfRangeException(SR.GetString(SR.IDX));
            }
            // Bit i lives in byte i >> 3 at position 7 - (i & 7), so bit 0 is the high bit of byte
            // 0. Any index outside 0 to bitCount - 1 throws.
            return (((bitArray[index >> 3]) & 0xFF) >> (7 - (index & 0x07))) & 0x01;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>number of bits in this bit array</returns>
        internal int Size()
        {
            return bitCount;
        }

        /// <summary>
        /// 
        /// </summary>
        /// <returns>number of bytes used by the bits in this bit array</returns>
        internal int SizeInBytes()
        {
            // Rounds up to whole bytes: 9 bits need 2 bytes.
            return (bitCount + 7) >> 3;
        }

        /// <summary>
        /// Appende a bit to this Bit array
        /// </summary>
        /// <param name="bit"></param>
        internal void AppendBit(int bit)
        {
            // Any value other than 0 or 1 throws.
            if (bit != 0 && bit != 1)
            {
                throw new ArgumentOutOfRangeException(SR.GetString(SR.IvalidBit));
            }
            int offset = bitCount & 0x07;
            if (offset == 0)
            {
                // At a byte boundary, AppendByte reserves a zeroed byte and grows the array if
                // needed. The count is then set back by 8, so the OR below can fill that byte one
                // bit at a time.
                AppendByte(0);
                bitCount -= 8;
            }
            bitArray[bitCount >> 3] |= (byte)((0xFF) & ((bit << (7 - offset))));
            bitCount++;
        }

        internal void AppendBits(int value, int numBits)
        {
            if (numBits < 0 || numBits > outputRange)
            {
                throw new ArgumentOutOfRangeException(SR.GetString(SR.NumberOfBitsOfInt));
            }
            int nextByte = numBits;
            while (nextByte > 0)
            {
                // Whole bytes are copied at once only while the buffer is byte-aligned and 8 or
                // more bits remain. Example from an empty buffer: value 0x1A5 with 9 bits appends
                // the byte 0xD2 and then a single 1 bit.
                if ((bitCount & 0x07) == 0 && nextByte >= 8)
                {
                    int ch = (value >> (nextByte - 8)) & 0xFF;
                    AppendByte(ch);
                    nextByte -= 8;
                }
                else
                {
                    int bit = (value >> (nextByte - 1)) & 1;
                    AppendBit(bit);
                    nextByte--;
                }
            }
        }

        internal void AppendBitArray(ServerEventArgs other)
        {
            int otherBits = other.Size();
            for (int i = 0; i < otherBits; i++)
            {
                AppendBit(other.GetBit(i));
            }
        }

        /// <summary>
        /// Xor the bit of the two BitArray. The number of bits of each BitArray MUST be same
        /// </summary>
        /// <param name="other"></param>
        internal void XorWith(ServerEventArgs other)
        {
            // Only the bytes that hold this array's bits are XORed, including the unused low bits
            // of a partial last byte; other must have at least that many bytes.
            int size = (bitCount + 7) >> 3;
            for (int x = 0; x < size; x++)
            {
                bitArray[x] ^= other.bitArray[x];
            }
        }

        public override String ToString()
        {
            StringBuilder result = new StringBuilder(bitCount);
            for (int i = 0; i < bitCount; i++)
            {
                if (GetBit(i) == 0)
                {
                    result.Append('0');
                }
                else if (GetBit(i) == 1)
                {
                    result.Append('1');
                }
            }
            return result.ToString();
        }

        internal byte[] ToArray()
        {
            // Returns the backing array itself, whose length is the capacity and can exceed
            // SizeInBytes.
            return this.bitArray;
        }

        /// <summary>
        /// Writes a whole byte at index bitCount &gt;&gt; 3, so it assumes the count is
        /// byte-aligned, which both callers ensure. Capacity doubles, for example from 32 to 64
        /// bytes, once that index reaches the array length.
        /// </summary>
        private void AppendByte(int value)
        {
            // Is there enough storage?
            if (this.bitCount >> 3 == bitArray.Length)
            {
                byte[] newArray = new byte[bitArray.Length << 1];
                System.Array.Copy(bitArray, 0, newArray, 0, bitArray.Length);
                this.bitArray = newArray;
            }
            bitArray[this.bitCount >> 3] = (byte)value;
            this.bitCount += 8;
        }
    }
}
