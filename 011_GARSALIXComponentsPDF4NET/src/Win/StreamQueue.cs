/*
 * Presents a section of another stream as a stream of its own, with positions counted from 0. The
 * section starts where the wrapped stream stood at construction and runs for a given length. Reads
 * are clipped to the section, seeking maps section offsets onto the wrapped stream, and writes
 * pass through unchanged.
 */
using GARSALIX.Components.PDF4NET.Core;
using System.IO;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class StreamQueue : PDFStream
    {
        long startPosition;
        long currentPosition;

        long streamLength;

        Stream dataCache;

        internal StreamQueue(System.IO.Stream stream, long length)
        {
            dataCache = stream;
            this.streamLength = length;
            currentPosition = 0;
            // The section starts at the wrapped stream's offset at this moment; the stream itself
            // is not moved.
            startPosition = stream.Position;
        }

        public override long Length
        {
            get { return streamLength; }
        }

        public override long Position
        {
            get
            {
                return currentPosition;
            }
            set
            {
                if (value != this.Position)
                {
                    // Targets beyond streamLength are ignored, and Position keeps its old
                    // value.
                    if (value <= streamLength)
                    {
                        currentPosition = value;

                        // Seeks the wrapped stream to the section start plus the new offset; for
                        // example, start 1000 and Position 20 seek to 1020.
                        long dd = dataCache.Seek(startPosition + currentPosition, SeekOrigin.Begin);
                    }
                }
            }
        }

        public override bool CanRead
        {
            get { return dataCache.CanRead; }
        }

        public override bool CanWrite
        {
            get { return dataCache.CanWrite; }
        }

        public override bool CanSeek
        {
            get { return dataCache.CanSeek; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Clips the request to what remains: length 100 at position 95 with count 10 reads 5.
            // Reads assume the wrapped stream is still at startPosition plus currentPosition.
            if (currentPosition + count > streamLength)
            {
                count = (int)(streamLength - currentPosition);
            }

            int actual = dataCache.Read(buffer, offset, count);

            currentPosition += actual;

            return actual;
        }

        public override int ReadByte()
        {
            if (currentPosition < streamLength)
            {
                // currentPosition advances even if the wrapped stream then returns -1.
                currentPosition++;
                return dataCache.ReadByte();
            }
            else
            {
                return -1;
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Writes do not move currentPosition.
            dataCache.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            dataCache.WriteByte(value);
        }

        public override void SetLength(long value)
        {
            // Changes only the section's length, not the wrapped stream.
            this.streamLength = value;
        }

        public override void Flush()
        {
            dataCache.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    Position = offset;
                    break;
                case SeekOrigin.Current:
                    Position = Position + offset;
                    break;
                case SeekOrigin.End:
                    // An End offset is relative to streamLength.
                    Position = streamLength + offset;
                    break;
                default:
                    break;
            }

            return Position;
        }
    }
}
