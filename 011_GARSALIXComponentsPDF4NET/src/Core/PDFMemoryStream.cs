/*
 * Presents a fixed-size byte array as a seekable PDFStream whose length changes only through
 * SetLength. Reads and writes start at the shared position, advance it, and stop at the end of the
 * array. Writes never grow the array, so bytes past the end are dropped. Buffer, ToArray and Clone
 * all hand out the same array rather than a copy.
 */
using System;
using System.IO;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Core
{
    /// <exclude/>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFMemoryStream: PDFStream
    {
        private byte[] m_data;
        private long m_Position;

        /// <summary>
        /// Allocates a zero-filled array, so Length equals size from the start and writes overwrite
        /// it rather than append.
        /// </summary>
        public PDFMemoryStream(int size)
        {
            m_data = new byte[size];
            m_Position = 0;
        }

        /// <summary>
        /// Wraps the caller's array without copying it, so writes through this stream change that
        /// array.
        /// </summary>
        public PDFMemoryStream(byte[] data)
        {
            m_data = data;
            m_Position = 0;
        }

        
        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[] Buffer
        {
            get { return m_data; }
        }

        public override long Length
        {
            get{ return m_data.Length; }
        }

        public override long Position
        {
            get
            {
                return m_Position;
            }
            set
            {
                // A value past the end is capped at Length, e.g. length 10, value 15 gives 10.
                m_Position = value <= m_data.Length ? value : m_data.Length;
            }
        }

        public override bool CanRead
        {
            get { return true; }
        }

        public override bool CanWrite
        {
            get { return true; }
        }

        public override bool CanSeek
        {
            get { return true; }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Returning 0 signals end of stream to the caller.
            if (m_data.Length == 0 || m_Position == m_data.Length)
                return 0;

            // The count is capped at the remaining bytes, e.g. length 10, position 7, count 5
            // copies 3.
            int cnt = (int)Math.Min(m_data.Length - m_Position, count);
            System.Buffer.BlockCopy(m_data, (int)m_Position, buffer, offset, cnt);
            m_Position += cnt;
            return cnt;
        }

        public override int ReadByte()
        {
            return m_Position == m_data.Length ? -1 : m_data[m_Position++];            
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Excess bytes are dropped, e.g. length 10, position 8, count 5 writes 2; at the end
            // nothing is written.
            int cnt = (int)Math.Min(m_data.Length - m_Position, count);
            if (cnt <= 0)
                return;
            System.Buffer.BlockCopy(buffer, offset, m_data, (int)m_Position, cnt);
            m_Position += cnt;
         }

        public override void WriteByte(byte value)
        {
             // At the end the byte is silently dropped and the position stays put.
             if (m_Position < m_data.Length)
                 m_data[m_Position++] = value;
        }

        public override void SetLength(long value)
        {
            if (value != m_data.Length)
            {
                // Reallocates to the new size, keeping the leading bytes; a position past the new
                // end is moved to the new end.
                byte[] newData = new byte[value];
                int cnt = Math.Min(m_data.Length, newData.Length);
                System.Buffer.BlockCopy(m_data, 0, newData, 0, cnt);
                m_data = newData;
                if (m_Position > m_data.Length)
                    m_Position = m_data.Length;
            }

        }

        public override void Flush()
        {
            return;
        }

        public override long Seek(long offset, SeekOrigin origin)
        {
            switch (origin)
            {
                case SeekOrigin.Begin:
                     this.m_Position = offset;
                    break;
                case SeekOrigin.Current:
                     this.m_Position += offset;
                    break;
                case SeekOrigin.End:
                    // Offset is relative to the end, so a negative offset moves before the
                    // end, e.g. length 10, offset -3 gives 7.
                    this.m_Position = m_data.Length + offset;
                    break;
            }

            // Whatever the origin, the result is clamped to the range 0 to Length, e.g. Begin with
            // 20 on length 10 gives 10.
            if (m_Position < 0)
                m_Position = 0;
            if (m_Position > m_data.Length)
                m_Position = m_data.Length;

            return this.m_Position;
        }

    public override int Peek()
    {
      // Returns the next byte without advancing the position, or -1 at the end.
      if(m_Position == m_data.Length)
        return -1;

      return m_data[m_Position];
    }

    public override void WriteTo(Stream stream)
    {
      // Writes the whole array from offset 0, ignoring the current position.
      stream.Write(m_data, 0, m_data.Length);
    }

        public override PDFStream Clone()
        {
            // The clone shares this array, so writes through either stream are seen by both; only
            // the position is separate.
            return new PDFMemoryStream(m_data) { m_Position = 0 };
        }

        public override byte[] ToArray()
        {
            // Returns the internal array itself, so changes to it affect this stream.
            return m_data;
        }
    }
}
