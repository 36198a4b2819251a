/*
 * Bit reader that can continue across two streams. When the current stream runs out in the middle
 * of a read, it switches to the stream queued by ToggleFunction and keeps reading. ToggleFunction
 * sets the current stream if there is none yet and otherwise queues the next one. ReadBits follows
 * the base algorithm but returns -1 when a request needs more bits than remain and no next stream
 * is queued.
 */
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Filters;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class DirectoryInfo : BitStreamReader
    {
        /// <summary>
        /// Stream to switch to when the current one is exhausted; it is cleared after the switch,
        /// so each queued stream is handed over only once.
        /// </summary>
        private Stream nextStream;
        /// <summary>
        /// Declared here with the same names as the base fields, so this class's ReadBits works
        /// only on these two.
        /// </summary>
        private int bitsLeft;
        private int currentByte;
        internal DirectoryInfo()
        {
		}
        public DirectoryInfo(Stream stream) : base(stream)
        {            
        }
        internal override void ToggleFunction(Stream newStream)
        {
            if (this.stream == null)
            {
                this.stream = newStream;
                this.nextStream = null;
                return;
            }
            this.nextStream = newStream;
        }
        public override int ReadBits(int bitCount)
        {
            int result;
            if (bitCount <= this.bitsLeft)
            {
                this.bitsLeft -= bitCount;
                result = this.currentByte >> (this.bitsLeft & 31) & (1 << (bitCount & 31)) - 1;
            }
            else
            {
                // Counted the same way as SaveConfig: 2 unread bytes and 3 buffered bits give 19,
                // so a 20-bit request with nothing queued returns -1 before any bytes are
                // consumed.
                long length = (this.stream.Length - this.stream.Position) * 8 + (long)this.bitsLeft;
                if ((long)bitCount > length && this.nextStream == null)
                {
                    result = -1;
                }
                else
                {
                    result = this.currentByte & (1 << (this.bitsLeft & 31)) - 1;
                    bitCount -= this.bitsLeft;
                    this.bitsLeft = 0;
                    while (bitCount > 8)
                    {
                        int nextByte = this.stream.ReadByte();
                        // At the end of the current stream, the queued stream becomes current and
                        // the byte is read from it instead.
                        if (nextByte == -1)
                        {
                            this.stream = this.nextStream;
                            this.nextStream = null;
                            nextByte = this.stream.ReadByte();
                        }
                        result = result << 8 | (byte)nextByte;
                        bitCount -= 8;
                    }
                    if (bitCount > 0)
                    {
                        this.currentByte = this.stream.ReadByte();
                        if (this.currentByte == -1)
                        {
                            this.stream = this.nextStream;
                            this.nextStream = null;
                            this.currentByte = this.stream.ReadByte();
                        }
                        this.bitsLeft = 8 - bitCount;
                        result = result << (bitCount & 31) | this.currentByte >> (this.bitsLeft & 31);
                    }
                }
            }
            return result;
        }
    }
}
