/*
 * Reads bit fields from a stream, most significant bit first. When that stream runs out in the
 * middle of a read, it continues from a second stream, so a value can span both. FindConnection
 * must be called with the first stream, unless the constructor supplied it, and again with the
 * follow-on stream. Bits left over from the last byte read are kept in currentByte between calls.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ChainedBitStreamReader : BitStreamReader
    {
        private Stream nextStream;
        /// <summary>
        /// Number of unread low bits still held in currentByte, between 0 and 7.
        /// </summary>
        private int bitsAvailable;
        private int currentByte;


        internal ChainedBitStreamReader()
        {
        }

        public ChainedBitStreamReader(Stream stream) : base(stream)
        {
        }

        /// <summary>
        /// The first stream given becomes the current one and clears any follow-on stream. Later
        /// calls set the follow-on stream that is read after the current one ends.
        /// </summary>
        internal override void FindConnection(Stream stream)
        {
            if (this.stream == null)
            {
                this.stream = stream;
                this.nextStream = null;
                return;
            }
            this.nextStream = stream;
        }

        public override int ReadBits(int bitCount)
        {
            int result;
            // When enough bits are buffered, the next bitCount of them are taken. With currentByte
            // 0xB4 and 5 bits available (10100), ReadBits(3) leaves 2 available and returns (0xB4
            // >> 2) & 7 = 5, which is binary 101.
            if (bitCount <= bitsAvailable)
            {
                bitsAvailable -= bitCount;
                result = (this.currentByte >> bitsAvailable & (1 << bitCount) - 1);
            }
            else
            {
                long remainingBits = (stream.Length - stream.Position) * 8 + bitsAvailable;
                // Returns -1 only when the current stream plus the buffered bits cannot supply the
                // request and no follow-on stream is set. With a follow-on stream, this check is
                // skipped.
                if (bitCount > remainingBits && nextStream == null)
                {
                    result = -1;
                }
                else
                {
                    // The result starts from the buffered bits, then whole bytes are added while
                    // more than 8 bits remain. The last 1 to 8 bits come from one more byte, whose
                    // unused low bits are kept. When the current stream ends (-1), reading
                    // switches to the follow-on stream once.
                    result = (this.currentByte & (1 << bitsAvailable) - 1);
                    bitCount -= bitsAvailable;
                    bitsAvailable = 0;
                    while (bitCount > 8)
                    {
                        int value = stream.ReadByte();
                        if (value == -1)
                        {
                            stream = nextStream;
                            nextStream = null;
                            value = stream.ReadByte();
                        }
                        result = (result << 8 | (int)((byte)value));
                        bitCount -= 8;
                    }
                    if (bitCount > 0)
                    {
                        this.currentByte = stream.ReadByte();
                        if (this.currentByte == -1)
                        {
                            stream = nextStream;
                            nextStream = null;
                            this.currentByte = stream.ReadByte();
                        }
                        bitsAvailable = 8 - bitCount;
                        result = (result << bitCount | this.currentByte >> bitsAvailable);
                    }
                }
            }
            return result;
        }
    }
}
