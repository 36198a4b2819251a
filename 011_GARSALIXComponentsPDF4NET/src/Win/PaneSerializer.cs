/*
 * Reads bit fields most-significant bit first from up to two chained streams, keeping unused bits
 * of the last byte in currentByte with bitsLeft counting them. CloneFile sets the first stream or
 * queues a follow-on stream, and ReadBits moves to the queued one when the current stream returns
 * -1.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PaneSerializer : BitStreamReader
    {
        private Stream nextStream;

        private int bitsLeft;

        private int currentByte;

        internal PaneSerializer()
        {
        }

        public PaneSerializer(Stream source)
            : base(source)
        {
        }

        internal override void CloneFile(Stream source)
        {
            if (stream == null)
            {
                stream = source;
                this.nextStream = null;
                return;
            }
            // Only one stream is queued; a later call replaces it.
            this.nextStream = source;
        }

        public override int ReadBits(int bitCount)
        {
            int result;
            if (bitCount <= bitsLeft)
            {
                bitsLeft -= bitCount;
                // With currentByte 0xD2 (11010010), 8 bits left and bitCount 3, bitsLeft becomes 5
                // and the result is 110, that is 6.
                result = currentByte >> bitsLeft & (1 << bitCount) - 1;
            }
            else
            {
                var bitsAvailable = (stream.Length - stream.Position) * 8L + bitsLeft;
                // With too few bits and no queued stream, -1 is returned and nothing is consumed.
                // Length and Position require a seekable stream.
                if (bitCount > bitsAvailable && nextStream == null)
                {
                    result = -1;
                }
                else
                {
                    result = currentByte & (1 << bitsLeft) - 1;
                    bitCount -= bitsLeft;
                    bitsLeft = 0;
                    // Whole bytes are read while more than 8 bits remain, so a remainder of
                    // exactly 8 takes the final branch and leaves bitsLeft at 0.
                    while (bitCount > 8)
                    {
                        var nextByte = stream.ReadByte();
                        if (nextByte == -1)
                        {
                            stream = nextStream;
                            nextStream = null;
                            nextByte = stream.ReadByte();
                        }
                        result = (result << 8) | (byte)nextByte;
                        bitCount -= 8;
                    }
                    if (bitCount > 0)
                    {
                        currentByte = stream.ReadByte();
                        if (currentByte == -1)
                        {
                            stream = nextStream;
                            nextStream = null;
                            currentByte = stream.ReadByte();
                        }
                        bitsLeft = 8 - bitCount;
                        result = (result << bitCount) | (currentByte >> bitsLeft);
                    }
                }
            }
            return result;
        }
    }
}
