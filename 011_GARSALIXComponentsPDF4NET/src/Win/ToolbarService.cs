/*
 * Computes a table-driven CRC-32 using the reflected polynomial 0xEDB88320 by default. In that
 * mode the low byte of the register is used first. An optional mode uses the high byte first with
 * a bit-reversed table. The constructor builds the 256-entry table, and the update methods then
 * feed bytes into a register that starts at all ones. ExtractPciture returns the register's
 * complement as the CRC. NavigateNode resets the register for a new run, and CloseDeployment joins
 * in the CRC of a following block of known length.
 */
using System;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ToolbarService
    {
        /// <summary>
        /// 256-entry lookup table, indexed by a byte and filled by HideDevice.
        /// </summary>
        private uint[] optionsHeader;

        /// <summary>
        /// Total byte count; AttachSymbol increases it, and no other method does.
        /// </summary>
        private long messageLength;

        /// <summary>
        /// True selects the mode that uses the high byte first.
        /// </summary>
        private bool versionEnabled;

        /// <summary>
        /// The CRC polynomial, held as an unsigned value.
        /// </summary>
        private uint cancelCache;

        private const int childName = 8192;

        internal ToolbarService()
            : this(false)
        {
        }

        internal ToolbarService(bool cancelCache)
            : this(unchecked((int)0xEDB88320), cancelCache)
        {
        }

        internal long HideAssistant
        {
            get
            {
                return this.messageLength;
            }
        }

        /// <summary>
        /// Running CRC register. It starts at all ones and NavigateNode resets it to all ones.
        /// </summary>
        private uint parentCaption = uint.MaxValue;

        internal int ExtractPciture
        {
            get
            {
                // The final CRC is the complement of the register, returned as a signed int;
                // before any byte is fed in, it is 0.
                return (int)(~(int)this.parentCaption);
            }
        }

        internal ToolbarService(int cancelCache, bool messageLength)
        {
            this.versionEnabled = messageLength;
            this.cancelCache = (uint)cancelCache;
            this.HideDevice();
        }

        /// <summary>
        /// The byte counter wraps from 255 to 0 after 256 rounds, which ends the do-while. Each
        /// entry is the byte shifted right 8 times, xoring in the polynomial whenever the low bit
        /// was set.
        /// </summary>
        private void HideDevice()
        {
            this.optionsHeader = new uint[256];
            
            int num;
            byte num2 = 0;
            do
            {
                uint num4 = num2;
                byte num5 = 8;
                while (num5 > 0)
                {
                    if ((num4 & 1) == 1)
                    {
                        num4 = (num4 >> 1) ^ this.cancelCache;
                    }
                    else
                    {
                        num4 = num4 >> 1;
                    }
                    num5--;
                }
                // In the high-byte-first mode, both the index and the value are stored
                // bit-reversed. This gives the table for the same polynomial in its non-reflected
                // order.
                if (this.versionEnabled)
                {
                    this.optionsHeader[SaveBitmap(num2)] = SaveBitmap(num4);
                }
                else
                {
                    this.optionsHeader[num2] = num4;
                }
                num = 0;
                num2++;
            }
            while (num2 != num);
        }

        /// <summary>
        /// Multiplies a 32×32 GF(2) matrix, stored as 32 column vectors, by a vector. It xors
        /// together the columns whose bits are set in the vector.
        /// </summary>
        private uint CleanToolbox(uint[] cancelCache, uint messageLength)
        {
            uint num = 0;
            int num2 = 0;
            while (messageLength != 0)
            {
                if ((messageLength & 1) == 1)
                {
                    num ^= cancelCache[num2];
                }
                messageLength = messageLength >> 1;
                num2++;
            }
            return num;
        }

        /// <summary>
        /// Squares the matrix in the second argument and writes the result into the first. Applying
        /// the result is the same as applying the original twice.
        /// </summary>
        private void NavigatePartition(uint[] cancelCache, uint[] messageLength)
        {
            for (int i = 0; i < 32; i++)
            {
                cancelCache[i] = this.CleanToolbox(messageLength, messageLength[i]);
            }
        }

        internal int NavigateTreeNode(int cancelCache, byte messageLength)
        {
            return this.TestIcon((uint)cancelCache, messageLength);
        }

        /// <summary>
        /// A single low-byte-first step on a register passed in by the caller. The instance
        /// register is not changed. Example: register 0xFFFFFFFF and byte 0 give table[0xFF] ^
        /// 0x00FFFFFF.
        /// </summary>
        internal int TestIcon(uint cancelCache, byte messageLength)
        {
            return (int)(this.optionsHeader[(int)((cancelCache ^ messageLength) & 0xFF)] ^ (cancelCache >> 8));
        }

        /// <summary>
        /// Reverses the order of all 32 bits by swapping adjacent bits, then pairs, then nibbles,
        /// then bytes; for example, 1 becomes 0x80000000.
        /// </summary>
        private static uint SaveBitmap(uint cancelCache)
        {
            uint num = cancelCache;
            num = ((num & 0x55555555) << 1) | ((num >> 1) & 0x55555555);
            num = ((num & 0x33333333) << 2) | ((num >> 2) & 0x33333333);
            num = ((num & 0xF0F0F0F) << 4) | ((num >> 4) & 0xF0F0F0F);
            num = ((num << 24) | ((num & 0xFF00) << 8)) | ((num >> 8) & 0xFF00) | (num >> 24);
            return num;
        }

        /// <summary>
        /// The byte counterpart of the uint overload, used only on the table index in HideDevice.
        /// It works with a fixed multiply-and-mask sequence and no loop.
        /// </summary>
        private static byte SaveBitmap(byte cancelCache)
        {
            int num = cancelCache * 131586;
            uint num2 = 17055760;
            uint num3 = (uint)num & num2;
            uint num4 = (uint)(num << 2) & (num2 << 1);
            return (byte)((16781313 * (num3 + num4)) >> 24);
        }

        /// <summary>
        /// Feeds a given count of bytes, starting at the given offset, into the register and adds
        /// the count to the total. A count of 0 or less leaves the register unchanged, and a null
        /// buffer throws.
        /// </summary>
        internal void AttachSymbol(byte[] cancelCache, int messageLength, int versionEnabled)
        {
            if (cancelCache == null)
            {
                throw new Exception(TextFileType.RemoveWindow(25942));
            }
            int num = 0;
            while (num < versionEnabled)
            {
                int num2 = messageLength + num;
                byte num3 = cancelCache[num2];
                if (this.versionEnabled)
                {
                    uint num4 = (this.parentCaption >> 24) ^ num3;
                    this.parentCaption = (this.parentCaption << 8) ^ this.optionsHeader[(int)num4];
                }
                else
                {
                    uint num5 = (this.parentCaption & 0xFF) ^ num3;
                    this.parentCaption = (this.parentCaption >> 8) ^ this.optionsHeader[(int)num5];
                }
                num++;
            }
            this.messageLength+= versionEnabled;
        }

        /// <summary>
        /// Sets the register so the CRC covers the current data followed by a block of the given
        /// byte length whose CRC is the first argument. A length of 0 leaves the register
        /// unchanged.
        /// </summary>
        internal void CloseDeployment(int cancelCache, int messageLength)
        {
            uint[] numArray = new uint[32];
            uint[] numArray2 = new uint[32];
            if (messageLength != 0)
            {
                uint num = ~this.parentCaption;
                uint num2 = (uint)cancelCache;
                // The starting matrix is the operator for one zero bit: column 0 is the polynomial
                // and column n is 1 << (n − 1).
                numArray2[0] = this.cancelCache;
                uint num3 = 1;
                int num4 = 1;
                while (num4 < 32)
                {
                    numArray2[num4] = num3;
                    num3 = num3 << 1;
                    num4++;
                }
                // Two squarings give the operators for 2 and then 4 zero bits. The first squaring
                // inside the loop therefore yields 8 zero bits, which is one zero byte.
                this.NavigatePartition(numArray, numArray2);
                this.NavigatePartition(numArray2, numArray);
                uint num5 = (uint)messageLength;
                // Each pass squares again, doubling the number of zero bytes the operator stands
                // for, and applies it to the CRC for each set bit of the length. For example, a
                // length of 1 applies only the one-byte operator.
                do
                {
                    this.NavigatePartition(numArray, numArray2);
                    if ((num5 & 1) == 1)
                    {
                        num = this.CleanToolbox(numArray, num);
                    }
                    num5 = num5 >> 1;
                    if (num5 == 0)
                    {
                        break;
                    }
                    this.NavigatePartition(numArray2, numArray);
                    if ((num5 & 1) == 1)
                    {
                        num = this.CleanToolbox(numArray2, num);
                    }
                    num5 = num5 >> 1;
                }
                while (num5 != 0);
                // Xoring in the second block's CRC finishes the join, and the result is stored as
                // a register by complementing it again.
                num ^= num2;
                this.parentCaption = ~num;
            }
        }

        internal void NavigateNode()
        {
            this.parentCaption = uint.MaxValue;
        }

        /// <summary>
        /// A one-byte update that does not change the byte total.
        /// </summary>
        internal void DisposeMemory(byte cancelCache)
        {
            if (this.versionEnabled)
            {
                uint num = (this.parentCaption >> 24) ^ cancelCache;
                this.parentCaption = (this.parentCaption << 8) ^ this.optionsHeader[(int)num];
            }
            else
            {
                uint num2 = (this.parentCaption & 0xFF) ^ cancelCache;
                this.parentCaption = (this.parentCaption >> 8) ^ this.optionsHeader[(int)num2];
            }
        }

        /// <summary>
        /// Feeds the same byte into the register the given number of times; a count of 0 or less
        /// does nothing. The byte total is not changed.
        /// </summary>
        internal void DisposeMemory(byte cancelCache, int messageLength)
        {
            while (messageLength-- > 0)
            {
                if (this.versionEnabled)
                {
                    uint num = (this.parentCaption >> 24) ^ cancelCache;
                    this.parentCaption = (this.parentCaption << 8) ^ this.optionsHeader[num >= 0 ? num : num + 256];
                }
                else
                {
                    uint num2 = (this.parentCaption & 0xFF) ^ cancelCache;
                    this.parentCaption = (this.parentCaption >> 8) ^ this.optionsHeader[num2 >= 0 ? num2 : num2 + 256];
                }
            }
        }
    }
}
