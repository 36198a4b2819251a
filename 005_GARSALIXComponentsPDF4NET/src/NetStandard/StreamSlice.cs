/*
 * Exposes a window of another stream as a PDFStream, from the base stream's position at
 * construction up to the given length. Position is relative to the window start, and setting it
 * seeks the base stream to start plus position. Reads are capped at the window end but read from
 * wherever the base stream currently is. Writes go straight to the base stream and leave the slice
 * position unchanged.
 */
using System.IO;
using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal class StreamSlice : PDFStream {

        System.IO.Stream baseStream;
        long position;
        long startOffset;
        long length;

        /// <summary>
        /// The window begins at the stream's current position, so the caller must position the
        /// stream first.
        /// </summary>
        internal StreamSlice(System.IO.Stream stream, long length) {
            this.baseStream = stream;
            this.length = length;
            this.position = 0;
            this.startOffset = stream.Position;
        }

        public override long Length {
            get {
                return length;
            }
        }

        public override long Position {
            get {
                return position;
            }
            set {
                // Only a value up to and including length moves the base stream; a value beyond
                // length is ignored.
                if (value != Position) {
                    if (value <= length) {
                        this.position = value;
                        // The Seek result is not used; the slice keeps its own position.
                        long result = this.baseStream.Seek(startOffset + this.position, SeekOrigin.Begin);
                    }
                }
            }
        }

        public override bool CanRead {
            get {
                return baseStream.CanRead;
            }
        }

        public override bool CanWrite {
            get {
                return baseStream.CanWrite;
            }
        }

        public override bool CanSeek {
            get {
                return baseStream.CanSeek;
            }
        }

        public override int Read(byte[] buffer, int offset, int count) {

            // Caps count at what remains in the window: length 100, position 90, count 20 reads at
            // most 10.
            if (position + count > length)
                count = (int) (length - position);
            int result = baseStream.Read(buffer, offset, count);
            // Advances only by the bytes actually returned, which can be fewer than requested.
            position += result;
            return result;
        }

        public override int ReadByte() {
            if (position < length) {
                position++;
                return baseStream.ReadByte();
            } else
                return -1;
        }

        public override void Write(byte[] buffer, int offset, int count) {
            // Writes do not check the window bound or advance the slice position.
            baseStream.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value) {
            baseStream.WriteByte(value);
        }

        public override void SetLength(long value) {
            // Changes only the window bound; the base stream is not resized.
            length = value;
        }

        public override void Flush() {
            baseStream.Flush();
        }

        public override long Seek(long offset, SeekOrigin origin) {
            switch (origin) {
                case SeekOrigin.Begin:
                    // Seek goes through the Position setter, so a target past the window end
                    // leaves the position as it was: with length 100 and position 10, Seek(200,
                    // Begin) returns 10.
                    Position = offset;
                    break;
                case SeekOrigin.Current:
                    Position = Position + offset;
                    break;
                case SeekOrigin.End:
                    // An End offset is relative to the window length.
                    Position = length + offset;
                    break;
            }
            return Position;
        }
    }
}
