/*
 * Implements a seekable read/write byte stream over a jagged array of equal-size chunks, as a
 * StreamBuffer subclass. Every access turns the flat position into a chunk index and an offset
 * within it by dividing by the chunk size. Read and Write split copies that cross chunk
 * boundaries. The logical length is kept apart from the total chunk capacity: writes are capped by
 * capacity, while reads, seeks and bulk exports stop at the logical length. Copies made by
 * GenerateRegistry share the same chunk arrays but keep their own position, so bytes written
 * through one are visible through the other.
 */
using System;
using System.IO;

namespace GARSALIX.Applications.PDFXplorer
{
    [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
    public class ToolboxDesigner : StreamBuffer
    {
        #region -----[ Private members ]----------------------------------------------
        /// <summary>
        /// Size in bytes of one chunk; every position-to-chunk conversion divides by this.
        /// </summary>
        private int _blocks;
        private int _blockShift;
        /// <summary>
        /// The chunks themselves; byte N of the stream lives in chunk N / _blocks at offset N %
        /// _blocks.
        /// </summary>
        private byte[][] _bufferHolder;
        /// <summary>
        /// Logical length, separate from capacity (chunk count times chunk size); Write and
        /// WriteByte do not change it, only the constructors, AllocateTemplate and SetLength do.
        /// </summary>
        private long _length;
        private long _position;
        #endregion

        #region -----[ Constructors ]-------------------------------------------------
        public ToolboxDesigner(int length, int blocks)
        {
            // The chunk size is the product of both arguments; with 64 and 16, each of the ten
            // chunks holds 1024 bytes, capacity is 10240 and Length starts at 1024.
            _blocks = length * blocks;
            _blockShift = blocks;
            _bufferHolder = new byte[10][];
            for (int r = 0; r < 10; r += 1)
            {
                _bufferHolder[r] = new byte[_blocks];
            }
            _position = 0;
            _length = _blocks;
        }

        internal ToolboxDesigner(ToolboxDesigner length)
        {
            // The chunk size is taken from the source's chunk size.
            _blocks = length._blocks;
            _blockShift = length._blockShift;
            // The chunk array reference is shared, not cloned, so both instances read and write
            // the same bytes.
            _bufferHolder = length._bufferHolder;
            _position = 0;
            _length = length.Length;
        }
        #endregion

        #region -----[ Properties ]---------------------------------------------------
        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public byte[][] GenerateView => _bufferHolder;

        [System.ComponentModel.EditorBrowsable(System.ComponentModel.EditorBrowsableState.Never)]
        public void AllocateTemplate(int length, int blocks, byte[][] buffer)
        {
            _blocks = length * blocks;
            _blockShift = blocks;
            // The index math treats every array as length * blocks bytes, so the caller's arrays
            // need that size for positions to land in the right chunk.
            _bufferHolder = buffer;
            _position = 0;
            _length = 0;
            // Length becomes the sum of the actual array sizes, and the position restarts at zero.
            foreach (byte[] b in buffer)
            {
                _length += b.Length;
            }
        }

        public override long Length => _length;

        public override long Position
        {
            get => _position;
            set
            {
                // While Length is zero the assignment is ignored; otherwise values above Length
                // are clamped to it.
                if (_length > 0)
                {
                    _position = (value > _length) ? _length : value;
                }
            }
        }

        public override bool CanRead => true;

        public override bool CanWrite => true;

        public override bool CanSeek => true;
        #endregion

        #region -----[ Public methods ]-----------------------------------------------
        public override int Read(byte[] buffer, int offset, int count)
        {
            if ((_length == 0) || (_position == _length))
            {
                return 0;
            }
            else
            {
                // With a chunk size of 100 and position 250, qIndex is 2 and byteIndex is 50.
                int qIndex = (int)(_position / _blocks);
                int byteIndex = (int)(_position - qIndex * _blocks);

                // The request is cut to the bytes left before Length, so a read never passes the
                // logical end.
                int length = (int)Math.Min(_length - _position, count);
                // Continuing the example, reading 120 bytes exceeds the 50 left in chunk 2, so 50
                // come from chunk 2 and the other 70 from the start of chunk 3.
                if (length <= (_blocks - byteIndex))
                {
                    System.Array.Copy(_bufferHolder[qIndex], byteIndex, buffer, offset, length);
                }
                else
                {
                    // copy first part
                    System.Array.Copy(_bufferHolder[qIndex], byteIndex, buffer, offset, _blocks - byteIndex);
                    offset += _blocks - byteIndex;
                    qIndex += 1;

                    int remaining = length - (_blocks - byteIndex);

                    // now copy blocks after first
                    while (remaining > 0)
                    {
                        // Each later chunk is read from offset 0, taking a whole chunk or whatever
                        // is left.
                        int l = Math.Min(remaining, _blocks);
                        System.Array.Copy(_bufferHolder[qIndex], 0, buffer, offset, l);
                        offset += l;
                        qIndex += 1;
                        remaining -= l;
                    }
                }

                _position += length;
                return length;
            }
        }

        /// <summary>
        /// Returns the byte as 0 to 255, or -1 once the position equals Length.
        /// </summary>
        public override int ReadByte()
        {
            if (_position == _length)
            {
                return -1;
            }
            else
            {
                int qIndex = (int)(_position / _blocks);
                int byteIndex = (int)(_position - qIndex * _blocks);
                _position += 1;
                return _bufferHolder[qIndex][byteIndex];
            }
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Writes are limited by total chunk capacity, not by Length, so data can be stored
            // past the logical end.
            if ((_position + count) > (_bufferHolder.Length * _blocks))
            {
                count = (int)((_bufferHolder.Length * _blocks) - _position);
            }

            // A full stream or a non-positive count writes nothing and leaves the position alone.
            if (count <= 0)
            {
                return;
            }

            int qIndex = (int)(_position / _blocks);
            int byteIndex = (int)(_position - qIndex * _blocks);

            if (count <= (_blocks - byteIndex))
            {
                System.Array.Copy(buffer, offset, _bufferHolder[qIndex], byteIndex, count);
            }
            else
            {
                // copy first part
                System.Array.Copy(buffer, offset, _bufferHolder[qIndex], byteIndex, _blocks - byteIndex);
                offset += _blocks - byteIndex;
                qIndex += 1;

                int length = count - (_blocks - byteIndex);

                // now copy blocks after first
                while (length > 0)
                {
                    int l = Math.Min(length, _blocks);
                    System.Array.Copy(buffer, offset, _bufferHolder[qIndex], 0, l);
                    offset += l;
                    qIndex += 1;
                    length -= l;
                }
            }

            // The position advances by the number of bytes actually stored.
            _position += count;
        }

        public override void WriteByte(byte value)
        {
            // Past capacity the byte is not stored, yet the position still advances by one.
            if (_position < (_bufferHolder.Length * _blocks))
            {
                int qIndex = (int)(_position / _blocks);
                int byteIndex = (int)(_position - qIndex * _blocks);
                _bufferHolder[qIndex][byteIndex] = value;
            }
            _position += 1;
        }

        public override void SetLength(long value)
        {
            _length = value;
        }

        public override void Flush()
        {
        }

        /// <summary>
        /// The new position is clamped to the range 0 to Length; with Length 500, End and -20 give
        /// 480, and End with +30 gives 500.
        /// </summary>
        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            switch (origin)
            {
                case System.IO.SeekOrigin.Begin:
                    {
                        _position = offset;
                        break;
                    }

                case System.IO.SeekOrigin.Current:
                    {
                        _position += offset;
                        break;
                    }

                case System.IO.SeekOrigin.End:
                    {
                        // A negative offset counts back from the end.
                        _position = _length + offset;
                        break;
                    }
            }
            if (_position < 0)
            {
                _position = 0;
            }
            if (_position > _length)
            {
                _position = _length;
            }
            return _position;
        }

        /// <summary>
        /// Same lookup as ReadByte but without moving the position, which lets ReadString look one
        /// byte ahead.
        /// </summary>
        public override int Peek()
        {
            if (_position == _length)
            {
                return -1;
            }
            else
            {
                int qIndex = (int)(_position / _blocks);
                int byteIndex = (int)(_position - qIndex * _blocks);
                return _bufferHolder[qIndex][byteIndex];
            }
        }

        public override void WriteTo(System.IO.Stream stream)
        {
            // Each chunk is written in full, so the output is always the whole capacity regardless
            // of Length.
            foreach (byte[] b in _bufferHolder)
            {
                stream.Write(b, 0, b.Length);
            }
        }

        public override StreamBuffer GenerateRegistry()
        {
            // The copy starts at position 0 with the same Length and shares this stream's chunks.
            ToolboxDesigner v = new ToolboxDesigner(this);
            return v;
        }
        #endregion

        #region -----[ Internal use ]-------------------------------------------------
        /// <summary>
        /// Pulls the source stream through a 4096-byte buffer until its Read returns 0, appending
        /// at the current position; bytes beyond capacity are dropped by the capped Write.
        /// </summary>
        internal void Write(System.IO.Stream stream)
        {
            byte[] b = new byte[4096];

            int r = stream.Read(b, 0, b.Length);
            while (r > 0)
            {
                Write(b, 0, r);
                r = stream.Read(b, 0, b.Length);
            }
        }

        /// <summary>
        /// Copies the first Length bytes into a new array chunk by chunk; for Length 250 and chunk
        /// size 100 that is 100, 100, then 50 bytes.
        /// </summary>
        public override byte[] DisconnectBitmap()
        {
            byte[] b = new byte[_length];
            int ix = 0;
            int qIndex = 0;
            long l = _length;
            while (l > 0)
            {
                int i = (int)Math.Min(l, _blocks);
                System.Array.Copy(_bufferHolder[qIndex], 0, b, ix, i);
                ix += i;
                l -= i;
                qIndex += 1;
            }
            return b;
        }

        internal void CopyTo(byte[] buffer)
        {
            int ix = 0;
            int qIndex = 0;
            // Only as many bytes as both Length and the destination allow are copied, always from
            // the start of the stream.
            long l = Math.Min(_length, buffer.Length);
            while (l > 0)
            {
                int i = (int)Math.Min(l, _blocks);
                System.Array.Copy(_bufferHolder[qIndex], 0, buffer, ix, i);
                ix += i;
                l -= i;
                qIndex += 1;
            }
        }

        /// <summary>
        /// Reads one line into buffer including its terminator and returns the byte count; the
        /// caller must size the buffer, as nothing here checks its bounds.
        /// </summary>
        internal int ReadString(byte[] buffer)
        {
            int ix = 0;
            int b = ReadByte();
            while (b != -1)
            {
                buffer[ix++] = (byte)b;
                // A CR ends the line; a directly following LF is consumed and stored as well,
                // otherwise the LF is left unread.
                if (b == 13)
                {
                    b = Peek();
                    if (b == 10)
                    {
                        b = ReadByte();
                        buffer[ix++] = (byte)b;
                    }
                    // Forcing 10 here makes the check below end the loop after any CR, whether or
                    // not an LF followed.
                    b = 10;
                }
                if (b == 10)
                {
                    break;
                }
                b = ReadByte();
            }

            return ix;
        }
        #endregion
    }
}
