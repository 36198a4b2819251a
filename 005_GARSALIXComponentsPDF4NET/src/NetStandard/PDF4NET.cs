/*
 * Provides helpers for PDF string, number and date text, plus three PDFStream implementations that
 * work in memory or buffer another stream. DomainFactory is a set of static helpers. It encodes
 * and decodes text strings by byte-order mark, writes bytes as hex strings, parses numbers by
 * scanning right to left, and formats and parses dates with a signed offset. PDFArgbStream reads
 * an int pixel array as bytes. PDFBlockStream grows a list of 1024-byte blocks as it is written.
 * BufferedReadStream serves reads from a 64 KB window over another stream and refills that window
 * as the position moves past it.
 */
using System;
using System.IO;
using System.ComponentModel;
using System.Text;
using System.Collections.Generic;
using System.Globalization;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// All members are static; the public constructor holds no state.
    /// </summary>
    internal class DomainFactory
    {
        public DomainFactory()
        {
        }

        /// <summary>
        /// Returns null for null input. When PDFEncoding.DisposeVector accepts the text, it is
        /// written as UTF-16 big-endian after an FE FF byte-order mark, so "AB" becomes 6 bytes.
        /// Otherwise the shared code-page encoding produces the bytes.
        /// </summary>
        internal static byte[] GenerateContext(string activeManager)
        {
            byte[] a = null;
            if (null != activeManager)
            {
                if (GARSALIX.Components.PDF4NET.Core.Encodings.PDFEncoding.DisposeVector(activeManager))
                {
                    a = new byte[activeManager.Length * 2 + 2];
                    a[0] = 0xFE;
                    a[1] = 0xFF;
                    // The characters are encoded from index 2, after the mark. Each char is one
                    // UTF-16 code unit, so exactly Length * 2 bytes fill the rest of the array.
                    int b = System.Text.Encoding.BigEndianUnicode.GetBytes(activeManager, 0, activeManager.Length, a, 2);
                }
                else
                {
                    a = GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding.Shared.Encode(activeManager);
                }
            }
            return a;
        }

        /// <summary>
        /// Decodes currentHandler bytes starting at parentSyncObject and picks the decoder from a
        /// leading byte-order mark. A null array or a count of zero or less gives an empty string.
        /// </summary>
        internal static string CloneServer(byte[] activeManager, int parentSyncObject, int currentHandler)
        {
            if ((activeManager != null) && (currentHandler > 0))
            {
                // A range that runs past the end of the array skips mark detection and goes
                // straight to the code-page decoder.
                if ((parentSyncObject + currentHandler) > activeManager.Length)
                {
                    return GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding.Shared.Decode(activeManager, parentSyncObject, currentHandler);
                }
                // A UTF-8 mark (EF BB BF) is skipped, as the UTF-16 marks are below.
                if (currentHandler > 2 && (parentSyncObject + 2) < activeManager.Length && activeManager[parentSyncObject] == 239 && activeManager[parentSyncObject + 1] == 187 && activeManager[parentSyncObject + 2] == 191)
                {
                    return System.Text.Encoding.UTF8.GetString(activeManager, parentSyncObject + 3, currentHandler - 3);
                }
                // FE FF selects UTF-16 big-endian and FF FE little-endian, and the two mark bytes
                // are left out of the decoded text. Without a mark, the code-page decoder is used.
                if ((parentSyncObject + 1) < activeManager.Length)
                {
                    if (activeManager[parentSyncObject] == 254 && activeManager[parentSyncObject + 1] == 255)
                    {
                        return System.Text.Encoding.BigEndianUnicode.GetString(activeManager, parentSyncObject + 2, currentHandler - 2);
                    }
                    if (activeManager[parentSyncObject] == 255 && activeManager[parentSyncObject + 1] == 254)
                    {
                        return System.Text.Encoding.Unicode.GetString(activeManager, parentSyncObject + 2, currentHandler - 2);
                    }
                }
                return GARSALIX.Components.PDF4NET.NetStandard.CodePageEncoding.Shared.Decode(activeManager, parentSyncObject, currentHandler);
            }
            return "";
        }

        /// <summary>
        /// Produces a PDF hex string: each byte becomes two uppercase hex digits between angle
        /// brackets. For example, {0x0A, 0xFF} gives "&lt;0AFF&gt;", and null or empty input gives
        /// "&lt;&gt;".
        /// </summary>
        internal static string AddAddin(byte[] activeManager)
        {
            System.Text.StringBuilder a = new System.Text.StringBuilder();
            System.Text.StringBuilder b = a.Append("<");
            if (null != activeManager)
            {
                for (int i = 0; i < activeManager.Length; i++)
                {
                    a.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "{0:X02}", activeManager[i]);
                }
            }
            System.Text.StringBuilder c = a.Append(">");
            return a.ToString();
        }

        /// <summary>
        /// Parses the whole array. A null array throws when its Length is read.
        /// </summary>
        internal static double ResolvePartition(byte[] activeManager)
        {
            return DomainFactory.ResolvePartition(activeManager, 0, activeManager.Length);
        }

        /// <summary>
        /// Parses a number from the given slice by scanning the bytes right to left. Each digit
        /// adds its value times the current place value b, and b then grows tenfold.
        /// </summary>
        internal static double ResolvePartition(byte[] activeManager, int parentSyncObject, int currentHandler)
        {
            double a = 0;
            double b = 1;
            bool c = false;
            // Worked through "12.5": the 5 gives a=5 and b=10; the '.' divides a to 0.5 and resets
            // b to 1; the 2 gives 2.5; the 1 gives 12.5.
            for (int d = parentSyncObject + currentHandler - 1; d >= parentSyncObject; d--)
            {
                switch (activeManager[d])
                {
                    case 10:
                    case 13:   //CR
                    case 32:   //SPACE
                    case 0x21: //!
                    case 0x22: //"
                    case 0x23: //NUMBER SIGN 
                    case 0x24: //$
                    case 0x25: //%
                    case 0x26: //&
                    case 0x27: //'
                    case 0x28: //(
                    case 0x29: //)
                    case 0x2A: //*
                    case 44:   //,
                        break;
                    case 0x2F: // / 
                        break;

                    // A decimal point turns everything to its right into the fraction and restarts
                    // the place value for the digits to its left.
                    case 0x2E: //.
                        a /= b;
                        b = 1;
                        break;
                    case 0x2B: //+
                        c = true;
                        break;
                    // Only the sign nearest the digits counts, because c blocks any later
                    // negation: "+-5" gives -5, while "-+5" gives 5.
                    case 0x2D: //-  
                        if (!c)
                        {
                            a = -a;
                        }
                        c = true;
                        break;

                    case 0x30: //0
                    case 0x31: //1
                    case 0x32: //2
                    case 0x33: //3
                    case 0x34: //4
                    case 0x35: //5
                    case 0x36: //6
                    case 0x37: //7
                    case 0x38: //8
                    case 0x39: //9
                        a += (activeManager[d] - 0x30) * b;
                        b *= 10;
                        break;
                    // Any other byte, such as a letter, is skipped like the listed delimiters, so
                    // digits on both sides of it combine: "1 2" gives 12.
                    default: //Junk
                        break;
                }
            }
            return a;
        }

        /// <summary>
        /// Formats a date as "yyyy-MM-ddTHH:mm:ss" followed by a signed hh:mm offset taken from
        /// FileTable.GenerateContext. DateTime.MinValue stands for the current time.
        /// </summary>
        internal static string OpenIcon(System.DateTime activeManager)
        {
            if (System.DateTime.MinValue == activeManager)
            {
                activeManager = System.DateTime.Now;
            }
            string a = activeManager.ToString("yyyy-MM-ddTHH:mm:ss", System.Globalization.CultureInfo.InvariantCulture);
            System.TimeSpan b = GARSALIX.Components.PDF4NET.NetStandard.FileTable.GenerateContext(activeManager);
            // The sign comes from the whole span, and hours and minutes are printed as absolute
            // values. A span of -5:30 gives "-05:30", and one of -0:30 gives "-00:30".
            string c = (b.Ticks < 0) ? "-" : "+";
            int d = (b.Hours < 0) ? -b.Hours : b.Hours;
            int e = (b.Minutes < 0) ? -b.Minutes : b.Minutes;
            a += c + d.ToString("00", CultureInfo.InvariantCulture) + ":" + e.ToString("00", CultureInfo.InvariantCulture);
            return a;
        }

        /// <summary>
        /// Formats a PDF date, for example "D:20200102030405+01'00'". The date part and the
        /// offset use the invariant culture.
        /// </summary>
        internal static string ResolveDisk(System.DateTime activeManager)
        {
            if (System.DateTime.MinValue == activeManager)
            {
                activeManager = System.DateTime.Now;
            }
            string a = "D:" + activeManager.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            System.TimeSpan b = GARSALIX.Components.PDF4NET.NetStandard.FileTable.GenerateContext(activeManager);
            string c = (b.Ticks < 0) ? "-" : "+";
            int d = (b.Hours < 0) ? -b.Hours : b.Hours;
            int e = (b.Minutes < 0) ? -b.Minutes : b.Minutes;
            // Uses the same sign and absolute-value handling as OpenIcon, with an apostrophe after
            // both the hours and the minutes.
            a += c + d.ToString("00", CultureInfo.InvariantCulture) + "'" + e.ToString("00", CultureInfo.InvariantCulture) + "'";
            return a;
        }

        /// <summary>
        /// Parses a PDF date of the form [D:]yyyyMMddHHmmss with an optional Z or signed HH'mm'
        /// offset, and returns it converted to local time. Null, empty text, or a date part that is
        /// not exactly fourteen matching digits gives DateTime.MinValue.
        /// </summary>
        internal static System.DateTime ClearEditor(string activeManager)
        {
            System.DateTime a = System.DateTime.MinValue;
            if (activeManager != "" && null != activeManager)
            {
                if (activeManager.StartsWith("D:"))
                {
                    activeManager = activeManager.Substring(2);
                }
                // The first '+', '-' or 'Z' starts the offset. Everything before it is treated as
                // the date part.
                int b = activeManager.IndexOfAny(new char[] { '+', '-', 'Z' });
                string c = "";
                if (-1 != b)
                {
                    c = activeManager.Substring(b);
                    activeManager = activeManager.Substring(0, b);
                }
                int d = 1;
                if (c.Length > 0)
                {
                    // For "+05'30'" the sign is dropped and the apostrophes removed, leaving
                    // "0530"; a leading '-' sets d to -1. A Z, or no offset at all, counts as
                    // zero.
                    if (!c.StartsWith("Z"))
                    {
                        if (c.StartsWith("-"))
                        {
                            d = -1;
                        }
                        c = c.Substring(1);
                        c = c.Replace("'", "");
                    }
                    else
                    {
                        c = "0000";
                    }
                }
                else
                {
                    c = "0000";
                }
                // Any parse failure is swallowed. A bad date part leaves MinValue, while a bad
                // offset after a successful date parse, such as "+5", leaves the parsed value
                // without adjustment or conversion.
                try
                {
                    a = DateTime.ParseExact(activeManager, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);
                    int e = d * int.Parse(c.Substring(0, 2));
                    int f = c.Length >= 4 ? d * int.Parse(c.Substring(2, 2)) : 0;
                    // The signed offset is subtracted to reach UTC, so 10:00 with +05'30' becomes
                    // 04:30.
                    a = a.AddHours(-e);
                    a = a.AddMinutes(-f);
                    // ParseExact yields a value of unspecified Kind, which ToLocalTime treats as
                    // UTC before converting it to the local zone.
                    a = a.ToLocalTime();
                }
                catch
                {
                }
            }
            return a;
        }
    } // end of DomainFactory

} // end of GARSALIX.Components.PDF4NET.NetStandard



namespace GARSALIX.Components.PDF4NET.Core
{
    /// <summary>
    /// Defines a stream based on an array of graphical colors packed on 32 bits (alpha, red, green, blue).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFArgbStream : PDFStream
    {
        #region private fields

        /// <summary>
        /// Pixel data. The stream length is four bytes per element.
        /// </summary>
        private int[] buffer = null;
        private const int stride = 4;
        private long position = 0;

        #endregion

        /// <summary>
        /// Constructor (size expressed in packed graphical colors).
        /// </summary>
        public PDFArgbStream(int size)
        {
            buffer = new int[size];
            position = 0;
        }

        /// <summary>
        /// Wraps the given array without copying it, so the stream reads the array's current
        /// contents.
        /// </summary>
        public PDFArgbStream(int[] data)
        {
            buffer = data;
            position = 0;
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        public int[] Buffer { get { return buffer; } }


        public override long Length
        {
            // A 10-pixel array is a 40-byte stream.
            get { return buffer.Length * stride; }
        }

        public override long Position
        {
            get { return position; }
            // A value past the end is clamped to the byte length.
            set { position = (value > buffer.Length * stride ? buffer.Length * stride : value); }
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
            // Returns 0 for an empty array or at the end of the stream. Otherwise count is capped
            // by the bytes that remain.
            if (this.buffer.Length == 0 || this.position == this.buffer.Length * stride) return 0;

            int l = (int)Math.Min(this.buffer.Length * stride - this.position, count);

            // BlockCopy addresses bytes, so position 6 starts at the third byte of pixel 1.
            System.Buffer.BlockCopy(this.buffer, (int)this.position, buffer, offset, l);

            this.position += l;

            return l;
        }

        public override int ReadByte()
        {
            if (position == buffer.Length * stride) return -1;
            // Like Read, this treats position as a byte index into the int array and returns one
            // byte in memory order.
            return System.Buffer.GetByte(buffer, (int)position++);
        }

        /// <summary>
        /// Write, WriteByte, SetLength, Flush and WriteTo have empty bodies; the pixel values
        /// change only through the array itself.
        /// </summary>
        public override void Write(byte[] buffer, int offset, int count)
        {

        }

        public override void WriteByte(byte value)
        {

        }

        public override void SetLength(long value)
        {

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
                    // An End offset is relative to the end, so a negative offset moves back from it.
                    position = buffer.Length * stride + offset;
                    break;
            }

            // Results are clamped to the range 0..Length.
            if (position < 0) position = 0;
            if (position > buffer.Length * stride) position = buffer.Length * stride;
            return position;
        }

        public override int Peek()
        {
            if (position == buffer.Length * stride) return -1;

            return System.Buffer.GetByte(buffer, (int)position);
        }

        public override void WriteTo(System.IO.Stream stream)
        {

        }

        /// <summary>
        /// The clone shares the same pixel array and starts at position 0.
        /// </summary>
        public override PDFStream Clone()
        {
            PDFArgbStream s = new PDFArgbStream(this.buffer);
            s.position = 0;
            return s;
        }
    } // end of PDFArgbStream
}




namespace GARSALIX.Components.PDF4NET.Core
{
    /// <summary>
    /// Defines an optimized stream that supports growth and truncation by Write/ReadByte primitives (note that
    /// PDFBlockStream is not optimized for Read/Write operations for random access).
    /// </summary>
    [EditorBrowsable(EditorBrowsableState.Never)]
    public class PDFBlockStream : PDFStream
    {
        #region private fields
        /// <summary>
        /// Block size. A position maps to block position / 1024 at offset position % 1024.
        /// </summary>
        internal const int stride = 1024;
        /// <summary>
        /// Blocks in order. Bytes between length and the end of the last block are not stream
        /// content.
        /// </summary>
        private List<byte[]> buffer = null;
        private long length = 0;
        private long position = 0;
        #endregion

        #region constructor and destructor
        /// <summary>
        /// Default constructor.
        /// </summary>
        public PDFBlockStream()
        {
            // One empty block is allocated up front, so capacity starts at 1024 with a length of
            // 0.
            buffer = new List<byte[]>();
            buffer.Add(new byte[stride]);
            position = 0;
            length = 0;
        }

        /// <summary>
        /// Constructor.
        /// </summary>
        public PDFBlockStream(System.IO.Stream stream) : this()
        {
            if (null == stream)
            {
                throw new System.ArgumentNullException("stream");
            }

            // Copying the whole remaining source leaves the position at the end, so it is rewound
            // to 0.
            RemoveCondition(stream);
            position = 0;
        }
        #endregion
        /// <summary>
        /// Exposes the live block list. The last block may be only partly used, and a clone shares
        /// this list.
        /// </summary>
        internal List<byte[]> DisableLine { get { return buffer; } }

        public override long Length
        {
            get { return length; }
        }

        public override long Position
        {
            get { return position; }
            set
            {
                // While the stream is empty the setter is ignored; otherwise a position past
                // length is clamped to it.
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

            // Position 2100 maps to block 2 at offset 52.
            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);
            int l = (int)Math.Min(length - position, count);
            if (l <= stride - over)
            {
                Array.Copy(this.buffer[pos], over, buffer, offset, l);
            }
            else
            {
                Array.Copy(this.buffer[pos], over, buffer, offset, stride - over);
                offset += stride - over;
                pos++;
                int tMaxNum = l - (stride - over);
                while (tMaxNum > 0)
                {
                    int move = Math.Min(tMaxNum, stride);
                    Array.Copy(this.buffer[pos], 0, buffer, offset, move);
                    offset += move;
                    pos++;
                    tMaxNum -= move;
                }
            }

            position += l;
            return l;
        }

        public override int ReadByte()
        {
            // Returns -1 only when position equals length; otherwise the byte is returned and
            // position advances by one.
            if (position == length) return -1;

            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);
            position++;
            return this.buffer[pos][over];
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            if (count <= 0)
            {
                return;
            }

            if (position + count > this.buffer.Count * stride)
            {
                // Adds just enough blocks. With one block, position 1000 and count 100, extra is
                // 76, so one block is added and capacity becomes 2048.
                long extra = position + count - this.buffer.Count * stride;
                if (extra > count) extra = count;
                int extraBuffer = (int)((extra + stride - 1) / stride);
                for (int s = 0; s < extraBuffer; s++)
                {
                    this.buffer.Add(new byte[stride]);
                }
            }

            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);

            if (count <= stride - over)
            {
                Array.Copy(buffer, offset, this.buffer[pos], over, count);
            }
            else
            {
                Array.Copy(buffer, offset, this.buffer[pos], over, stride - over);
                offset += stride - over;
                pos++;
                int tMaxNum = count - (stride - over);
                while (tMaxNum > 0)
                {
                    int move = Math.Min(tMaxNum, stride);
                    Array.Copy(buffer, offset, this.buffer[pos], 0, move);
                    offset += move;
                    pos++;
                    tMaxNum -= move;
                }
            }

            position += count;
            // Length grows only when a write goes past it; overwriting bytes inside the stream
            // keeps it unchanged.
            if (position > length) length = position;
        }

        public override void WriteByte(byte value)
        {
            // At exactly full capacity, a new block is appended with the byte at its offset 0; for
            // example, the 1025th byte starts block 1.
            if (position == this.buffer.Count * stride)
            {
                byte[] buffer = new byte[stride];
                buffer[0] = value;
                this.buffer.Add(buffer);
            }
            else
            {
                int pos = (int)(position / stride);
                int over = (int)(position - pos * stride);
                this.buffer[pos][over] = value;
            }

            position++;
            if (position > length) length = position;
        }

        public override void SetLength(long value)
        {
            // The number of blocks needed, rounded up: 2500 bytes need 3 blocks, and 0 needs none,
            // which removes every block.
            long extraBuffer = (value + stride - 1) / stride;

            if (extraBuffer >= buffer.Count)
            {
                extraBuffer -= buffer.Count;
                for (int p = 0; p < extraBuffer; p++)
                {
                    buffer.Add(new byte[stride]);
                }
            }
            else
            {
                // Blocks past the needed count are removed from the end, and their bytes are lost.
                for (int j = buffer.Count - 1; j >= extraBuffer; j--)
                {
                    buffer.RemoveAt(j);
                }
            }

            this.length = value;

            if (position > length)
            {
                position = length;
            }
        }

        /// <summary>
        /// With truncate false, only length changes (and position, if it was past the new length),
        /// and every block is kept.
        /// </summary>
        public void SetLength(long value, bool truncate)
        {
            if (truncate)
            {
                SetLength(value);
            }
            else
            {
                length = value;
                if (position > length)
                {
                    position = length;
                }
            }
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

            if (position < 0) position = 0;
            if (position > length) position = length;
            return position;
        }

        public override int Peek()
        {
            // Returns the byte at the position without advancing, or -1 at the end.
            if (position == length) return -1;

            int pos = (int)(position / stride);
            int over = (int)(position - pos * stride);
            return this.buffer[pos][over];
        }

        /// <summary>
        /// Writes exactly length bytes, taking up to 1024 from each block in order, whatever the
        /// current position.
        /// </summary>
        public override void WriteTo(System.IO.Stream stream)
        {
            int index = 0;

            long nLen = length;
            while (nLen > 0)
            {
                int bufLen = (int)Math.Min(nLen, stride);
                stream.Write(this.buffer[index], 0, bufLen);
                index++;
                nLen -= bufLen;
            }
        }

        /// <summary>
        /// The clone shares the block list but keeps its own length and a position starting at 0. A
        /// write through either stream can change bytes the other reads.
        /// </summary>
        public override PDFStream Clone()
        {
            PDFBlockStream s = new PDFBlockStream();
            s.buffer = this.buffer;
            s.length = this.length;
            s.position = 0;
            return s;
        }

        /// <summary>
        /// Reads the source to its end in 64 KB chunks and writes each chunk at the current
        /// position, which grows the stream as needed.
        /// </summary>
        internal void RemoveCondition(System.IO.Stream activeManager)
        {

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
            // Copies length bytes, taking up to one block per step in order. A length of 0 gives
            // an empty array.
            byte[] arr = new byte[this.length];

            int index1 = 0;
            int index2 = 0;

            long nLen = this.length;
            while (nLen > 0)
            {
                int bufLen = (int)Math.Min(nLen, stride);
                System.Array.Copy(this.buffer[index2], 0, arr, index1, bufLen);
                index1 += bufLen;
                nLen -= bufLen;
                index2++;
            }

            return arr;
        }

        /// <summary>
        /// Copies from the start, ignoring position, the smaller of length and the target size.
        /// </summary>
        internal void SplitSymbol(byte[] activeManager)
        {
            int a = 0;
            int b = 0;
            long c = Math.Min(this.length, activeManager.Length);
            while (c > 0L)
            {
                int d = (int)Math.Min(c, 1024L);
                Array.Copy(this.buffer[b], 0, activeManager, a, d);
                a += d;
                c -= d;
                b++;
            }
        }

        /// <summary>
        /// Reads one line from the current position into the array, keeping its terminator. It
        /// stops after LF, after a lone CR, or after CR LF, and returns the number of bytes stored;
        /// the array must be large enough to hold the whole line.
        /// </summary>
        internal int RegisterMethod(byte[] activeManager)
        {
            int num = 0;
            int num2 = this.ReadByte();
            while (num2 != -1)
            {
                activeManager[num++] = (byte)num2;
                if (num2 == 13)
                {
                    num2 = this.Peek();
                    if (num2 == 10)
                    {
                        num2 = this.ReadByte();
                        activeManager[num++] = (byte)num2;
                    }
                    num2 = 10;
                }
                if (num2 == 10)
                {
                    break;
                }
                num2 = this.ReadByte();
            }
            return num;
        }
    } // end of PDFBlockStream
}




namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Serves reads of a source stream from a 64 KB window so that byte-by-byte reading does not go
    /// to the source each time. Writes and length changes pass straight through to the source.
    /// </summary>
    internal class BufferedReadStream : GARSALIX.Components.PDF4NET.Core.PDFStream
    {
        private System.IO.Stream valuesPosition = null;

        /// <summary>
        /// Window buffer, holding source bytes that start at fontSet.
        /// </summary>
        private byte[] lastCaption = null;
        /// <summary>
        /// Number of valid bytes from the last fill of the window. It is 0 once the source is
        /// exhausted.
        /// </summary>
        private int addressInitialized = 0;
        /// <summary>
        /// Read offset inside the window. Position is fontSet plus this offset.
        /// </summary>
        private int generatorHeader = 0;

        /// <summary>
        /// Source position where the window starts.
        /// </summary>
        private long fontSet = 0;

        internal BufferedReadStream(System.IO.Stream activeManager)
        {
            this.valuesPosition = activeManager;

            generatorHeader = 0;
            // The window starts at the source's current position, not at 0.
            fontSet = activeManager.Position;

            // NOTE : if buffering is not done here reading will be too slow
            lastCaption = new byte[65536];
            // A fill may return fewer than 65536 bytes near the end of the source.
            addressInitialized = activeManager.Read(lastCaption, 0, lastCaption.Length);
        }


        public override long Length
        {
            get
            {
                return valuesPosition.Length;
            }
        }

        public override long Position
        {
            get
            {
                return this.fontSet + this.generatorHeader;
            }
            set
            {
                if (value != this.Position)
                {
                    // A target inside the current window only moves the offset: with a window at
                    // 1000 holding 65536 bytes, setting 1500 sets the offset to 500 without any
                    // I/O. A target before the window, or at or past its end, seeks the source and
                    // refills.
                    if (value == this.fontSet)
                    {
                        this.generatorHeader = 0;
                    }
                    else
                    {
                        if (value < this.fontSet)
                        {
                            valuesPosition.Position = value;
                            this.fontSet = valuesPosition.Position;
                            this.generatorHeader = 0;
                            addressInitialized = valuesPosition.Read(this.lastCaption, 0, this.lastCaption.Length);
                        }
                        else
                        {
                            if (value - this.fontSet < addressInitialized)
                            {
                                this.generatorHeader = (int)(value - this.fontSet);
                            }
                            else
                            {
                                valuesPosition.Position = value;
                                this.fontSet = valuesPosition.Position;
                                this.generatorHeader = 0;
                                addressInitialized = valuesPosition.Read(this.lastCaption, 0, this.lastCaption.Length);
                            }
                        }
                    }
                }
            }
        }

        public override bool CanRead
        {
            get
            {
                return valuesPosition.CanRead;
            }
        }

        public override bool CanWrite
        {
            get
            {
                return valuesPosition.CanWrite;
            }
        }

        public override bool CanSeek
        {
            get
            {
                return valuesPosition.CanSeek;
            }
        }

        public override int Read(byte[] buffer, int offset, int count)
        {
            // Serves as much as possible from the window first; rang counts the bytes returned.
            int rang = (count < this.addressInitialized - this.generatorHeader) ? count : this.addressInitialized - this.generatorHeader;
            System.Array.Copy(this.lastCaption, this.generatorHeader, buffer, offset, rang);

            this.generatorHeader = this.generatorHeader + rang;
            count -= rang;
            offset += rang;

            bool a = false;
            if (count > 0)
            {
                // The rest is read straight from the source into the caller's buffer, bypassing
                // the window. The window is then refilled from where the source stopped.
                rang += this.valuesPosition.Read(buffer, offset, count);
                a = true;
            }
            else
            {
                // When the window is used up exactly, the source is moved to the window's end and
                // a fresh window is loaded, so the next read starts from the bytes that follow.
                if (this.generatorHeader == this.addressInitialized)
                {
                    this.valuesPosition.Position = this.fontSet + this.addressInitialized;
                    a = true;
                }
            }

            if (a)
            {
                this.fontSet = this.valuesPosition.Position;
                this.generatorHeader = 0;
                addressInitialized = valuesPosition.Read(this.lastCaption, 0, this.lastCaption.Length);
            }

            return rang;
        }

        public override int ReadByte()
        {
            // When the window is exhausted, its start moves forward by its size, the source seeks
            // there and the window is refilled. A refill that returns 0 bytes makes this call
            // return -1.
            if (this.generatorHeader == this.addressInitialized)
            {
                this.fontSet += this.addressInitialized;
                this.valuesPosition.Position = this.fontSet;
                this.generatorHeader = 0;
                this.addressInitialized = valuesPosition.Read(this.lastCaption, 0, this.lastCaption.Length);
            }

            if (this.generatorHeader < this.addressInitialized)
            {
                return this.lastCaption[this.generatorHeader++];
            }

            return -1;
        }

        public override void Write(byte[] buffer, int offset, int count)
        {
            // The write goes to the source at the source's own position; the window and Position
            // are not updated.
            this.valuesPosition.Write(buffer, offset, count);
        }

        public override void WriteByte(byte value)
        {
            this.valuesPosition.WriteByte(value);
        }

        public override void SetLength(long value)
        {
            this.valuesPosition.SetLength(value);
        }

        public override void Flush()
        {
            this.valuesPosition.Flush();
        }

        public override long Seek(long offset, System.IO.SeekOrigin origin)
        {
            switch (origin)
            {
                case System.IO.SeekOrigin.Begin:
                    // Seeking goes through the Position setter, so it reuses the window when the
                    // target lies inside it, and no clamping is done here.
                    this.Position = offset;
                    break;
                case System.IO.SeekOrigin.Current:
                    this.Position = this.Position + offset;
                    break;
                case System.IO.SeekOrigin.End:
                    // Seeking from End adds the offset to the source length.
                    this.Position = this.valuesPosition.Length + offset;
                    break;
            }
            return this.Position;
        }

        /// <summary>
        /// Reads a line into the array, up to its size. It stops after LF, after CR LF, after a CR
        /// not followed by LF or with no room left for the LF, at the end of the stream, or when
        /// the array is full. The return value counts the bytes stored.
        /// </summary>
        internal int RegisterMethod(byte[] activeManager)
        {
            int a = 0;
            int b = 0;
            while (a < activeManager.Length && b != -1)
            {
                b = this.ReadByte();
                activeManager[a] = (byte)b;
                a++;
                if (b == 13)
                {
                    b = this.Peek();
                    if (b == 10 && a < activeManager.Length)
                    {
                        b = this.ReadByte();
                        activeManager[a] = (byte)b;
                        a++;
                    }
                    else
                    {
                        b = 10;
                    }
                }
                if (b == 10)
                {
                    break;
                }
            }
            return a;
        }

        public override int Peek()
        {
            int a = -1;
            // Inside the window, the next byte is returned without moving. Otherwise one byte is
            // read directly from the source and, if there was one, the source position is
            // restored, so nothing is consumed.
            if (this.generatorHeader < this.addressInitialized)
            {
                a = lastCaption[this.generatorHeader];
            }
            else
            {
                long b = valuesPosition.Position;
                a = valuesPosition.ReadByte();
                if (a != -1)
                {
                    valuesPosition.Position = b;
                }
            }
            return a;
        }

    } // end of BufferedReadStream

} // end of GARSALIX.Components.PDF4NET.NetStandard
