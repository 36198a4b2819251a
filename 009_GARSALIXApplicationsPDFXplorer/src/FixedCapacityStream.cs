/*
 * A stream over one byte array whose size is fixed when it is built. Reads and writes share a
 * position field that walks through that array, and the array never grows, so writes past the end
 * are cut short. Seek and the Position setter cap the position at the array length. Only SetLength
 * swaps in an array of another size, copying the overlapping bytes. GenerateRegistry returns a
 * second stream over the same array, and CopyProcess and DisconnectBitmap hand out the array
 * itself.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    using System;
    using System.ComponentModel;
    using System.IO;

    [EditorBrowsable(EditorBrowsableState.Never)]
    public class FixedCapacityStream : StreamBuffer
    {
        /// <summary>
        /// Backing array whose length is the stream's Length; only SetLength replaces it with
        /// another array.
        /// </summary>
        private byte[] data;
        /// <summary>
        /// Offset used by every read and write; the Position setter and Seek cap it at data.Length.
        /// </summary>
        private long position;
        public FixedCapacityStream(int keywordsID)
        {
            this.data = new byte[keywordsID];
            this.position = QueueHelper.SearchFile(1672611);
        }

        /// <summary>
        /// Wraps the caller's array without copying it, so writes through the stream change that
        /// array.
        /// </summary>
        public FixedCapacityStream(byte[] keywordsID)
        {
            this.data = keywordsID;
            this.position = QueueHelper.SearchFile(1672615);
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] CopyProcess => this.data;

        public override long Length => data.Length;

        public override long Position
        {
            get => this.position;
            // Values past the end are capped at the array length; this setter applies no lower
            // bound, while Seek has one.
            set => this.position = value <= this.data.Length ? value : this.data.Length;
        }

        public override bool CanRead => QueueHelper.SearchFile(1672539) != 0;

        public override bool CanWrite => QueueHelper.SearchFile(1672543) != 0;

        public override bool CanSeek => QueueHelper.SearchFile(1672547) != 0;

        public override int Read(byte[] buffer, int offset, int count)
        {
            if ((this.data.Length == 0 ? QueueHelper.SearchFile(1672551) : (position == data.Length ? 1 : 0)) != 0)
            {
                return QueueHelper.SearchFile(1672555);
            }

            // Copies only what is left between position and the end: with 10 bytes, position 7 and
            // count 5, it copies 3 bytes and position ends at 10.
            int length = (int)Math.Min(data.Length - position, count);
            Buffer.BlockCopy(data, (int)position, buffer, offset, length);
            this.position += length;
            return length;
        }

        public override int ReadByte()
        {
            if (position == data.Length)
            {
                return QueueHelper.SearchFile(1672559);
            }

            // The old position is kept so the byte at that index is returned after the position
            // has moved on.
            long current = this.position;
            this.position = current + QueueHelper.SearchFile(1672563);
            return this.data[current];
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The write is trimmed to the room left: with 10 bytes, position 8 and count 5, only 2
            // bytes are copied and nothing is resized.
            int length = (int)Math.Min(data.Length - position, count);
            if ((length > QueueHelper.SearchFile(1672567) ? 1 : 0) == QueueHelper.SearchFile(1672571))
            {
                return;
            }

            Buffer.BlockCopy(buffer, offset, this.data, (int)this.position, length);
            // The position advances by the copied length, so after a truncated write it stops at
            // Length.
            this.position += length;
        }

        public override void WriteByte(byte value)
        {
            // At or past the end the byte is dropped without an exception.
            if (position >= data.Length)
            {
                return;
            }

            long current = this.position;
            this.position = current + QueueHelper.SearchFile(1672575);
            this.data[current] = value;
        }

        public override void SetLength(long value)
        {
            if ((value == this.data.Length ? 1 : 0) != QueueHelper.SearchFile(1672579))
            {
                return;
            }

            // The new array gets the overlapping prefix, so shrinking drops the tail and growing
            // leaves the added bytes as zero.
            byte[] resized = new byte[value];

            int length = Math.Min(this.data.Length, resized.Length);
            Buffer.BlockCopy(this.data, QueueHelper.SearchFile(1672583), resized, QueueHelper.SearchFile(1672587), length);

            this.data = resized;
        }

        public override void Flush()
        {
        }

        /// <summary>
        /// Sets the position from the origin, then clamps it: End with -4 on 10 bytes gives 6, and
        /// End with +3 gives 13, which is capped to 10. Any other origin value leaves the position
        /// as it was before clamping.
        /// </summary>
        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                    position = offset;
                    break;
                case SeekOrigin.Current:
                    position += offset;
                    break;
                case SeekOrigin.End:
                    // For End, the offset is added, so a negative offset moves backward from the end.
                    position = data.Length + offset;
                    break;
            }
            if (this.position < QueueHelper.SearchFile(1672591))
            {
                this.position = QueueHelper.SearchFile(1672595);
            }

            if (this.position > data.Length)
            {
                this.position = data.Length;
            }

            return this.position;
        }

        /// <summary>
        /// Returns the byte at the position without advancing it.
        /// </summary>
        public override int Peek() => position == data.Length ? QueueHelper.SearchFile(1672599) : this.data[this.position];

        public override void WriteTo(Stream stream)
        {
            // Writes data.Length bytes from the array whatever the current position is.
            stream.Write(this.data, QueueHelper.SearchFile(1672603), this.data.Length);
        }

        /// <summary>
        /// The new stream shares this array but keeps its own position, so a read on one does not
        /// move the other, while writes show up in both.
        /// </summary>
        public override StreamBuffer GenerateRegistry() => new FixedCapacityStream(this.data)
        {
            position = QueueHelper.SearchFile(1672607)
        };

        /// <summary>
        /// Returns the live backing array, the same object CopyProcess exposes.
        /// </summary>
        public override byte[] DisconnectBitmap() => this.data;
    }
}
