/*
 * Reads values of any bit width from a byte stream, most significant bit first. One buffered byte
 * sits in currentByte, and bitsLeft counts how many of its low-order bits are still unread. Init
 * must run before the first ReadBits to load that byte. ByteAlign drops the rest of the buffered
 * byte so the next read starts on a fresh byte. ToggleFunction swaps the underlying stream and is
 * virtual so subclasses can change how streams are handed over.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.ComponentModel;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Core
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class BitStreamReader
    {
        protected Stream stream;
        private int bitsLeft;
        private int currentByte;
        internal long SaveConfig
        {
            get
            {
                // Unread whole bytes times 8 plus the unread bits of the buffered byte; for
                // example, 3 bytes left and 5 buffered bits give 29.
                return (this.stream.Length - this.stream.Position) * 8 + (long)this.bitsLeft;
            }
        }
        public bool NoMoreData
        {
            get
            {
                // Data counts as exhausted only when the buffered byte is used up, or the last
                // read returned -1, and the stream position has also reached its length.
                if (this.bitsLeft == 0 || this.currentByte == -1)
                {
                    return this.stream.Position == this.stream.Length;
                }
                return false;
            }
        }
        public bool MoreData
        {
            get
            {
                if (this.bitsLeft == 0)
                {
                    return false;
                }
                return this.currentByte != -1;
            }
        }
        internal BitStreamReader()
        {
        }
        public BitStreamReader(Stream stream)
        {
            this.stream = stream;
        }
        internal virtual void ToggleFunction(Stream newStream)
        {
            this.stream = newStream;
        }
        public virtual int ReadBits(int bitCount)
        {
            int result;
            // Fast path when the request fits in the buffered byte: with bitsLeft 6 and bitCount
            // 3, bitsLeft becomes 3 and the byte is shifted right 3 and masked with 0b111, giving
            // its bits 5 to 3.
            if (bitCount <= this.bitsLeft)
            {
                this.bitsLeft -= bitCount;
                result = this.currentByte >> (this.bitsLeft & 31) & (1 << (bitCount & 31)) - 1;
            }
            else
            {
                // Otherwise the remaining low bits of the buffered byte become the high part of
                // the result, and whole bytes are appended while more than 8 bits are still
                // needed.
                result = this.currentByte & (1 << (this.bitsLeft & 31)) - 1;
                bitCount -= this.bitsLeft;
                this.bitsLeft = 0;
                while (bitCount > 8)
                {
                    result = result << 8 | (byte)this.stream.ReadByte();
                    bitCount -= 8;
                }
                // The final 1 to 8 bits come from a newly buffered byte: its top bitCount bits are
                // appended and the rest stay for later reads. Needing 3 bits leaves bitsLeft at 5
                // and shifts the new byte right by 5.
                if (bitCount > 0)
                {
                    this.currentByte = this.stream.ReadByte();
                    this.bitsLeft = 8 - bitCount;
                    result = result << (bitCount & 31) | this.currentByte >> (this.bitsLeft & 31);
                }
            }
            return result;
        }
        public void Init()
        {
            this.currentByte = this.stream.ReadByte();
            // A negative ReadByte result marks end of stream, so there are no bits to read.
            this.bitsLeft = (this.currentByte < 0 ? 0 : 8);
        }
        public void ByteAlign()
        {
            this.bitsLeft = 0;
            this.currentByte = 0;
        }
    }
}
