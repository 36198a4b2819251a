/*
 * Holds image bytes in memory as an array of byte strips and exposes them as a seekable PDFStream.
 * Each strip is treated as `stride` bytes long. A byte position maps to a strip index by division
 * and to an offset inside that strip by the remainder, and Read, Write, ReadByte and Peek all walk
 * the strips this way; ToArray and SplitSymbol copy from the first strip onward. The public
 * constructor allocates one strip of stride times height bytes. SetStrips swaps in strips the
 * caller supplies, and the copy constructor used by Clone shares the same strips with its own
 * position. Length changes only through construction, SetStrips or SetLength, and writes never
 * extend it.
 */
using System;
using System.ComponentModel;

namespace GARSALIX.Components.PDF4NET.Core
{
    /// <summary>
    /// Defines a stream based on an array of bytes and a stride.
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFImageStream : PDFStream
    {
        #region private fields

        /// <summary>
        /// Bytes per strip, used as the divisor that maps a position to a strip. Both the public
        /// constructor and SetStrips store the given stride multiplied by height here.
        /// </summary>
        private int stride;
        private byte[][] strips;
        /// <summary>
        /// Logical stream size. Reads stop here, while Write is bounded by strips.Length * stride
        /// instead.
        /// </summary>
        private long length;
        private long position;
        private int height;

        #endregion

        /// <summary>
        /// Constructor (stride and height are expressed in bytes).
        /// </summary>
        public PDFImageStream(int stride, int height)
        {
            // The whole image fits one strip: for example, stride 12 and height 5 give a single
            // 60-byte strip and a length of 60.
            this.stride = stride * height;
            this.height = height;

            strips = new byte[1][];
            for (int s = 0; s < 1; s++) strips[s] = new byte[this.stride];

            position = 0;
            length = this.stride;
        }

        /// <summary>
        /// Shares the strip arrays of the other stream. The stride is copied from the other
        /// stream.
        /// </summary>
        internal PDFImageStream(PDFImageStream stream)
        {
            this.stride = stream.stride;
            this.height = stream.height;
            // The strip arrays are shared, not copied, so writes through either stream change the
            // bytes the other reads.
            this.strips = stream.strips;
            position = 0;
            length = stream.Length;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public byte[][] Strips { get { return strips; } }

        public override long Length
        {
            get { return length; }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public void SetStrips(int stride, int height, byte[][] strips)
        {
            this.stride = stride * height;
            this.height = height;

            this.strips = strips;

            this.position = 0;
            this.length = 0;

            // Length is the sum of the actual strip sizes, so three 100-byte strips give 300
            // whatever stride is passed in.
            foreach (byte[] t in strips) length += t.Length;
        }

        public override long Position
        {
            get { return position; }
            set
            {
                // While the stream is empty the setter is ignored; otherwise a value past the end
                // is clamped to length.
                if (length > 0)
                {
                    position = (value > length ? length : value);
                }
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
            if (length == 0 || position == length) return 0;

            // With a 60-byte stride, position 130 maps to strip 2 at offset 10.
            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);
            // l is the number of bytes this call returns: count capped by what remains before
            // length.
            int l = (int)Math.Min(length - position, count);
            if (l <= stride - over)
            {
                Array.Copy(strips[pos], over, buffer, offset, l);
            }
            else
            {
                // The request spans strips. Finish the current strip from offset `over`, then copy
                // whole strips, or the final partial one, starting at offset 0.
                Array.Copy(strips[pos], over, buffer, offset, stride - over);
                offset += stride - over;
                pos++;
                int iMaxNum = l - (stride - over);
                while (iMaxNum > 0)
                {
                    int move = Math.Min(iMaxNum, stride);
                    Array.Copy(strips[pos], 0, buffer, offset, move);
                    offset += move;
                    pos++;
                    iMaxNum -= move;
                }
            }

            position += l;

            return l;
        }

        public override int ReadByte()
        {
            // Returns -1 only when position equals length; otherwise the byte is returned as 0–255
            // and position advances by one.
            if (position == length) return -1;

            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);

            position++;

            return strips[pos][over];
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // Writes are clipped to the allocated capacity rather than to length. With capacity
            // 60, position 50 and count 20, only 10 bytes are written.
            if (position + count > strips.Length * stride)
            {
                count = (int)(strips.Length * stride - position);
            }

            if (count <= 0)
            {
                return;
            }

            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);

            if (count <= stride - over)
            {
                Array.Copy(buffer, offset, strips[pos], over, count);
            }
            else
            {
                Array.Copy(buffer, offset, strips[pos], over, stride - over);
                offset += stride - over;
                pos++;
                int iMaxNum = count - (stride - over);
                while (iMaxNum > 0)
                {
                    int move = Math.Min(iMaxNum, stride);
                    Array.Copy(buffer, offset, strips[pos], 0, move);
                    offset += move;
                    pos++;
                    iMaxNum -= move;
                }
            }

            position += count;
        }

        public override void WriteByte(byte value)
        {
            // A byte past the capacity is dropped, but position still advances.
            if (position < strips.Length * stride)
            {
                int pos = (int)(position / stride);
                int over = (int)(position - pos * stride);
                strips[pos][over] = value;
            }
            position++;
        }

        public override void SetLength(long value)
        {
            // Only the logical length changes; the strips are neither grown nor trimmed.
            this.length = value;
        }

        public override void Flush()
        {

        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            switch (origin)
            {
                case System.IO.SeekOrigin.Begin:
                    position = offset;
                    break;
                case System.IO.SeekOrigin.Current:
                    position += offset;
                    break;
                case System.IO.SeekOrigin.End:
                    position = length + offset;
                    break;
            }

            // The result is clamped to the range 0..length.
            if (position < 0) position = 0;
            if (position > length) position = length;
            return position;
        }

        public override int Peek()
        {
            if (position == this.length) return -1;

            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);
            return strips[pos][over];
        }

        public override void WriteTo(System.IO.Stream stream)
        {
            // Writes every strip whole, whatever the current position or length.
            foreach (byte[] strip in strips)
            {
                stream.Write(strip, 0, strip.Length);
            }
        }

        public override PDFStream Clone()
        {
            return (new PDFImageStream(this));
        }

        internal void RemoveCondition(System.IO.Stream activeManager)
        {
            // Copies the rest of the source stream into this one in 64 KB chunks through Write, so
            // bytes beyond the capacity are dropped.
            byte[] a = new byte[65536];
            int b = activeManager.Read(a, 0, a.Length);
            while (b > 0)
            {
                this.Write(a, 0, b);
                b = activeManager.Read(a, 0, a.Length);
            }
        }

        public override byte[] ToArray()
        {
            byte[] arr = new byte[this.length];

            int index1 = 0;
            int index2 = 0;

            // Copies length bytes, taking up to stride bytes from each strip in order. A length of
            // 0 gives an empty array.
            long nLen = this.length;
            while (nLen > 0)
            {
                int bufLen = (int)Math.Min(nLen, stride);
                Array.Copy(strips[index2], 0, arr, index1, bufLen);
                index1 += bufLen;
                nLen -= bufLen;
                index2++;
            }

            return arr;
        }

        internal void SplitSymbol(byte[] activeManager)
        {
            int a = 0;
            int b = 0;
            // Copies from the start of the stream, ignoring position, as many bytes as both length
            // and the target allow.
            long c = Math.Min(length, activeManager.Length);
            while (c > 0L)
            {
                int d = (int)Math.Min(c, stride);
                Array.Copy(strips[b], 0, activeManager, a, d);
                a += d;
                c -= d;
                b++;
            }
        }

        /// <summary>
        /// Reads one line from the current position into the array, keeping its terminator. It
        /// stops after LF, after CR, or after CR LF, and returns the number of bytes stored; at the
        /// end of the stream it returns what was read so far.
        /// </summary>
        internal int RegisterMethod(byte[] activeManager)
        {
            int a = 0;
            int b = ReadByte();
            while (b != -1)
            {
                activeManager[a++] = (byte)b;
                if (b == 13)
                {
                    b = Peek();
                    if (10 == b) //LF
                    {
                        b = ReadByte();
                        activeManager[a++] = (byte)b;
                    }
                    // A CR that is not followed by LF, including one at the end of the stream,
                    // ends the line as LF would, and the byte after it stays unread.
                    b = 10; //LF (force)
                }
                if (b == 10)
                {
                    break;
                }
                b = ReadByte();
            }
            return a;
        }
    } // end of PDFImageStream
}
