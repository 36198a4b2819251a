/*
 * Exposes a fixed-length window of another stream as a stream of its own, starting wherever that
 * stream was positioned when the window was created. Position and length are counted from the
 * window start. Setting Position seeks the shared base stream to the matching absolute offset, and
 * reads are clamped so they stop at the window end. Writes, flushes and capability flags pass
 * straight through to the base stream.
 */
namespace GARSALIX.Components.PDF4NET.Win
{
    using System.IO;
    using global::GARSALIX.Components.PDF4NET.Core;

    /// <summary>
    /// A stream implementation which gives the portion of the stream specified.
    /// </summary>
    internal class PackageInfo : PDFStream
    {
        /// <summary>
        /// The base stream must already sit at the window start, because that position is captured
        /// as startOffset and every later seek is relative to it.
        /// </summary>
        internal PackageInfo(Stream stream, long length)
        {
            baseStream = stream;
            this.length = length;
            position = 0;
            startOffset = stream.Position;
        }
        
        private Stream baseStream;
        private long position;
        private long startOffset;
        private long length;
        
        public override long Length
        {
            get { return length; }
        }
        public override long Position
        {
            get { return position; }
            set
            {
                if (value != Position)
                {
                    // Positions past length are silently ignored. The position and the base
                    // stream are left where they were.
                    if (value <= length)
                    {
                        position = value;
                        long result = baseStream.Seek(startOffset + position, SeekOrigin.Begin);
                    }
                }
            }
        }

        public override bool CanRead
        {
            get { return baseStream.CanRead; }
        }
        public override bool CanWrite
        {
            get { return baseStream.CanWrite; }
        }
        public override bool CanSeek
        {
            get { return baseStream.CanSeek; }
        }
        /// <summary>
        /// Reads do not seek first, so they rely on the base stream still being at startOffset +
        /// position; only the Position setter moves it. The count is clamped to the bytes left:
        /// with length 100 and position 95, a request for 10 reads at most 5.
        /// </summary>
        public override int Read(byte[] buffer, int offset, int count)
        {
            if (position + count > length)
            {
                count = (int)(length - position);
            }
            int bytesRead = baseStream.Read(buffer, offset, count);
            position += bytesRead;
            return bytesRead;
        }
        public override int ReadByte()
        {
            if (position < length)
            {
                position++;
                return baseStream.ReadByte();
            }
            return -1;
        }
        public override void Write(byte[] buffer, int offset, int count)
        {
            baseStream.Write(buffer, offset, count);
        }
        public override void WriteByte(byte value)
        {
            baseStream.WriteByte(value);
        }
        /// <summary>
        /// Only changes the window size; the base stream's own length is left alone.
        /// </summary>
        public override void SetLength(long value)
        {
            length = value;
        }
        public override void Flush()
        {
            baseStream.Flush();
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
                    // Relative to the window end. For example, with length 100 and offset
                    // -10, this seeks to 90.
                    Position = length + offset;
                    break;
            }

            return Position;
        }
    }
}
