/*
 * Exposes two regions of a base stream as one read-only, forward-only stream. byteRanges holds the
 * start and length of the first region, then the start and length of the second, and Length is the
 * sum of the two lengths. Read consumes the first region and then jumps to the second. Position,
 * Seek and the write members do nothing useful, and Reset rewinds to the start of the first
 * region. ReadRangeBytes instead returns both regions in one array.
 */
using System;
using System.IO;


namespace GARSALIX.Components.PDF4NET.Win
{
    internal class ByteRangeStream : Stream
    {
        private Stream baseStream;
        private long[] byteRanges;
        private int currentRange;


        /// <summary>
        /// Exactly four values are required. The base stream is positioned at the first region's
        /// start at once, so it must be seekable.
        /// </summary>
        internal ByteRangeStream(Stream baseStream, long[] byteRanges)
        {
            if (byteRanges == null) throw new ArgumentNullException("blockOffsets");
            if (byteRanges.Length != 4) throw new ArgumentOutOfRangeException("blockOffsets.Length != 4");

            this.baseStream = baseStream;
            this.byteRanges = byteRanges;
            this.currentRange = 0;

            baseStream.Position = byteRanges[currentRange];
        }

        internal void Reset()
        {
            this.currentRange = 0;
            baseStream.Position = byteRanges[currentRange];
        }

        public override long Length
        {
            get
            {
                return byteRanges[1] + byteRanges[3];
            }
        }

        public override bool CanRead
        {
            get
            {
                return true;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return false;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return false;
            }
        }

        public override long Position
        {
            get
            {
                return 0;
            }
            set
            {
            }
        }

        /// <summary>
        /// Reads up to count bytes and crosses at most one region boundary per call. With ranges
        /// {0, 100, 150, 50}, a Read of 120 from the start takes 100 bytes, moves the base stream
        /// to 150 and takes 20 more, returning 120. Once currentRange passes the second region,
        /// Read returns 0.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (currentRange >= byteRanges.Length / 2) return 0;
            // The bytes left in the current region are its end minus the base stream's position,
            // so nothing else may move the base stream between calls.
            int toRead = (int)Math.Min(byteRanges[2 * currentRange] + byteRanges[2 * currentRange + 1] - baseStream.Position, count);
            baseStream.Read(buffer, offset, toRead);
            offset += toRead;

            int result = toRead;
            if (toRead >= count) return result;

            currentRange++;
            if (currentRange >= byteRanges.Length / 2) return result;
            baseStream.Position = byteRanges[2 * currentRange];
            toRead = (int)Math.Min(byteRanges[2 * currentRange] + byteRanges[2 * currentRange + 1] - baseStream.Position, (count - toRead));
            baseStream.Read(buffer, offset, toRead);
            result += toRead;

            return result;
        }

        /// <summary>
        /// Reads the first byteRanges[1] bytes from offset 0 of the base stream, then byteRanges[3]
        /// bytes from byteRanges[2]. It moves the base stream without changing currentRange, so
        /// call Reset before using Read again.
        /// </summary>
        internal byte[] ReadRangeBytes()
        {
            byte[] result = new byte[byteRanges[1] + byteRanges[3]];
            baseStream.Seek(0, SeekOrigin.Begin);
            baseStream.Read(result, 0, (int)byteRanges[1]);
            baseStream.Seek(byteRanges[2], SeekOrigin.Begin);
            baseStream.Read(result, (int)byteRanges[1], (int)byteRanges[3]);
            return result;
        }

        public override void Flush()
        {
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            return -1;
        }

        public override void SetLength(long value)
        {
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
        }
    }
}
