/*
 * Static helpers for reading and writing PDF data: stream filters (ASCII85, run-length, hex,
 * Flate, LZW) chained by DecodeFilters, PNG- and TIFF-style predictor undoing, Flate compression,
 * file header bytes, name escaping and HTML entity decoding. DecodeFilters applies the named
 * filters in the listed order, each taking the previous output, and most decoders return null for
 * null input. The predictor methods rebuild rows from differences, using per-row tag bytes or
 * running sums. The ProcessData family hands bytes to a PDFSecurityManager only when one is given.
 * DetectCharset and GetFontForText pick a replacement font by Unicode range and cache the fonts
 * they create in a dictionary the caller supplies; apart from that dictionary, the only shared
 * state is one random generator.
 */
namespace GARSALIX.Components.PDF4NET
{
    /// <summary>
    /// Utility methods for PDF stream encoding, decoding and font selection
    /// </summary>
    internal class PDFUtilities
    {
        #region Fields

        /// <summary>
        /// One generator instance is shared by every caller of NextRandomNumber, because the field
        /// is static; access to it is serialised with a lock on this object.
        /// </summary>
        private static System.Security.Cryptography.RandomNumberGenerator random = System.Security.Cryptography.RandomNumberGenerator.Create();
        #endregion Fields

        internal PDFUtilities()
        {
        }

        #region Methods

        /// <summary>
        /// Generates a random nonnegative number between 0 and Int32.MaxValue
        /// </summary>
        internal static int NextRandomNumber()
        {
            byte[] buffer = new byte[4];
            // The lock makes concurrent callers take turns on the shared generator instead of
            // calling GetBytes on it at the same time.
            lock (random)
            {
                random.GetBytes(buffer);
            }
            // Masking with int.MaxValue clears the sign bit, giving 0..int.MaxValue, and the
            // modulo then folds int.MaxValue itself to 0, so results lie in 0..int.MaxValue-1. For
            // example, bytes FF FF FF FF read as -1, mask to 2147483647 and return 0.
            return (System.BitConverter.ToInt32(buffer, 0) & int.MaxValue) % int.MaxValue;
        }

        /// <summary>
        /// Builds the PDF file header for the given version, followed by binary marker bytes
        /// and the assembly version.
        /// </summary>
        internal static byte[] GetFileHeader(string version)
        {
            // The executing assembly's version supplies the four bytes written at positions 18 to
            // 21.
            System.Version clibVersion = System.Reflection.Assembly.GetExecutingAssembly().GetName().Version;

            // 23 bytes: 10 of text, 8 fixed marker bytes, 4 version bytes and a closing newline.
            byte[] header = new byte[2 * 11 + 1];

            // Exactly ten characters are taken, so the version must be three characters long:
            // "1.4" gives "%PDF-1.4\n%". A shorter version makes GetBytes throw because fewer than
            // ten characters exist, and a longer one loses the trailing characters, "%" first.
            System.Text.Encoding.ASCII.GetBytes("%PDF-" + version + "\n" + "%", 0, 10, header, 0);
            // Eight fixed bytes, all at or above 0x80, follow the "%" so the second line holds
            // non-ASCII bytes; their values are used as they stand.
            header[10] = 0xD0;
            header[11] = 0xC4;
            header[12] = 0xC6;
            header[13] = 0xB4;
            header[14] = 0xCE;
            header[15] = 0xC5;
            header[16] = 0xD4;
            header[17] = 0xA0;

            header[18] = (byte)(0x80 + clibVersion.Major);
            header[19] = (byte)(0x80 + clibVersion.Minor);
            header[20] = (byte)(0x80 + clibVersion.Build);
            header[21] = (byte)(0x80 + clibVersion.Revision);

            // The final newline ends the binary comment line that starts with the "%" written
            // above.
            header[22] = (byte)(0x0A);

            return header;
        }

        //Standard write
        internal static void WriteString(System.IO.Stream s, string str)
        {
            // ASCII encoding replaces each character outside 0..127 with '?', so only plain ASCII
            // text reaches the stream unchanged.
            byte[] strarray = System.Text.Encoding.ASCII.GetBytes(str);
            s.Write(strarray, 0, strarray.Length);
        }

        /// <summary>
        /// Nullity test
        /// </summary>
        /// <param name="str">str</param>
        /// <returns>
        /// true if null or empty string false otherwise
        /// </returns>
        internal static bool IsNullOrEmpty(string str)
        {
            return str == null || str.Length == 0;
        }

        /// <summary>
        /// Reads an n-byte binary-encoded value.
        /// </summary>
        /// <returns>The request value.</returns>
        internal static int ReadBigEndian(byte[] data, int offset, int count)
        {
            // inc accumulates the result, and cc is the weight of the current byte, starting at 1
            // for the last byte and multiplied by 256 at each step.
            int inc = 0;
            int cc = 1;

            // Bytes are read from the last, least significant one back to the first, so data
            // {0x01, 0x02} with count 2 gives 2*1 + 1*256 = 258; count 0 returns 0. The result is
            // an int, so more than four bytes do not fit.
            for (int i = count - 1; i >= 0; i--)
            {
                inc += data[offset + i] * cc;
                cc *= 256;
            }
            return inc;
        }

        /// <summary>
        /// Writes an n-byte binary-encoded value to the given stream.
        /// </summary>
        internal static void WriteBigEndian(System.IO.MemoryStream str, long value, int size)
        {
            // The shifts always start at bit 24, so the bytes come from a 32-bit big-endian view
            // of value: size 4 writes all four, while 3, 2 and 1 write only the leading three, two
            // or one of them. With value 0x11223344, size 2 writes 0x11 0x22, not 0x33 0x44. Any
            // other size writes nothing. Ascii85Decode relies on this to emit the leading bytes of
            // a partial group.
            switch (size)
            {
                case 4:
                    {
                        str.WriteByte((byte)(value >> 24));
                        str.WriteByte((byte)(value >> 16));
                        str.WriteByte((byte)(value >> 8));
                        str.WriteByte((byte)(value));
                        break;
                    }
                case 3:
                    {
                        str.WriteByte((byte)(value >> 24));
                        str.WriteByte((byte)(value >> 16));
                        str.WriteByte((byte)(value >> 8));
                        break;
                    }
                case 2:
                    {
                        str.WriteByte((byte)(value >> 24));
                        str.WriteByte((byte)(value >> 16));
                        break;
                    }
                case 1:
                    {
                        str.WriteByte((byte)(value >> 24));
                        break;
                    }
            }
        }

        /// <summary>
        /// Converts the array from ASCII85 decoded array.
        /// </summary>
        /// <param name="b">The array to decode.</param>
        /// <returns>The decoded array.</returns>
        internal static byte[] Ascii85Decode(byte[] b)
        {
            // A null input gives null rather than an empty array; in DecodeFilters that null is
            // passed on to any later filter, which returns null too.
            if (b == null)
            {
                return null;
            }

            // Place values of the five base-85 digits of a group: 85^4, 85^3, 85^2, 85 and 1.
            long[] powers = { 52200625, 614125, 7225, 85, 1 };
            var result = new System.IO.MemoryStream();

            // tuple holds the value of the group being read and count the number of digits already
            // in it, 0 to 4 between characters.
            long tuple = 0;
            int i, count = 0;
            bool eof = false;

            for (int j = 0; j < b.Length; j++)
            {
                i = b[j];
                switch (i)
                {
                    // Whitespace, a few control bytes and 0xB1 are skipped wherever they appear,
                    // even inside a group, without touching count.
                    case 0:
                    case 0x08:
                    case 0x0A:
                    case 0x0D:
                    case 0x09:
                    case 0x0C:
                    case ' ':
                    case 0xB1:
                        break;
                    // 'z' stands for four zero bytes and is allowed only between groups; inside a
                    // partly read group it throws.
                    case 'z':
                        if (count != 0)
                        {
                            throw new PDFParserException("z inside ASCII85 5bytes packet");
                        }
                        WriteBigEndian(result, 0L, 4);
                        break;
                    // '~' ends the data only when it is the last byte or is followed by '>'; any
                    // other '~' throws.
                    case '~':
                        if ((j == b.Length - 1) || ((j + 1 < b.Length) && (b[j + 1] == '>')))
                        {
                            // A partial group of n digits yields n-1 bytes: count drops to n-1,
                            // powers[n-1] is added to round the value up, and that many leading
                            // bytes are written. Two digits give one byte; a single digit gives
                            // none.
                            if (count > 0)
                            {
                                count--;

                                tuple += powers[count];
                                WriteBigEndian(result, tuple, count);
                            }
                            // Everything after the end marker, the '>' included, is ignored.
                            eof = true;
                        }
                        else
                        {
                            throw new PDFParserException("~ without > in ASCII85 stream.");
                        }
                        break;
                    default:
                        // Digits run from '!' (0x21, value 0) to 'u' (0x75, value 84); any other
                        // byte throws.
                        if (i < 0x21 || i > 0x75)
                        {
                            throw new PDFParserException(string.Format("Bad character in ASCII85 stream: {0:c}", i));
                        }
                        // Adds this digit at its place value, and count moves on to the next
                        // position.
                        tuple += (i - 33) * powers[count++];
                        // A full group of five digits becomes four big-endian bytes; "!!!!#" has
                        // the value 2 and writes 00 00 00 02.
                        if (count == 5)
                        {
                            WriteBigEndian(result, tuple, 4);
                            count = 0;
                            tuple = 0;
                        }
                        break;
                }
                // The loop stops at the end marker. Without one, decoding runs to the end of the
                // input, and a trailing partial group is dropped because nothing writes it.
                if (eof)
                {
                    break;
                }
            }

            return result.ToArray();
        }

        /// <summary>
        /// Perform standard RunLengthDecode
        /// </summary>
        internal static byte[] RunLengthDecode(byte[] b)
        {
            if (b == null)
            {
                return null;
            }

            var o = new System.IO.MemoryStream();
            for (int i = 0; i < b.Length; i++)
            {
                // n is the length byte: 0..127 means copy the next n+1 bytes literally, 129..255
                // means repeat the next byte 257-n times, and 128 ends the data.
                int n = b[i];
                if (n < 128)
                {
                    // The copy is clipped to the bytes left in the input, so a truncated literal
                    // run writes only what remains.
                    int len = System.Math.Min(n + 1, b.Length - i - 1);
                    if (len > 0)
                    {
                        o.Write(b, i + 1, len);
                    }
                    // Skips the n+1 literal bytes, and the loop's own i++ then lands on the next
                    // length byte: for n = 2 at i = 0, i becomes 3 here and 4 after the increment.
                    i = i + n + 1; // for the next
                }
                else if (n > 128)
                {
                    // A repeat length with no byte after it stops decoding.
                    if (i + 1 >= b.Length)
                    {
                        break;
                    }
                    byte c = b[i + 1];
                    // Writes 257-n copies: n = 255 gives 2 copies and n = 129 gives 128.
                    for (int j = 0; j < 257 - n; j++)
                    {
                        o.WriteByte(c);
                    }
                    // Steps over the repeated byte so that the next iteration reads a length byte.
                    i++;
                }
                else if (n == 128)
                {
                    // 128 is the end-of-data marker, and any remaining input is ignored.
                    break;
                }
            }
            
            return o.ToArray();
        }

        // Convert a hex string byte array to actual byte array - only valid alphabets are [a-f,A-F,0-9], 

        internal static byte[] AsciiHexDecode(byte[] b)
        {
            if (b == null)
            {
                return null;
            }
            // The output holds one byte per pair of input characters, and an odd final character
            // is ignored. No whitespace or '>' is skipped, so every input byte is treated as a
            // digit.
            byte[] dest = new byte[(b.Length / 2)];
            for (int i = 0; i < dest.Length; i++)
            {
                // The high digit comes first: "4A" gives 4*16 + 10 = 74.
                dest[i] = (byte)(HexDigitValue(b[2 * i]) * 16 + HexDigitValue(b[2 * i + 1]));
            }
            return dest;
        }

        /// <summary>
        /// A short utility to change a byte to it's integer value
        /// </summary>
        private static byte HexDigitValue(byte b)
        {
            // Any byte that is not 0-9, A-F or a-f counts as 0 instead of raising an error.
            byte result = 0;
            if (b >= '0' && b <= '9')
            {
                result = (byte)(b - '0');
            }
            else if (b >= 'A' && b <= 'F')
            {
                result = (byte)(b - 'A' + 10);
            }
            else if (b >= 'a' && b <= 'f')
            {
                result = (byte)(b - 'a' + 10);
            }
            return result;
        }

        /// <summary>
        /// Perform standard inflate
        /// </summary>
        internal static byte[] FlateDecode(byte[] b)
        {
            if (b == null)
            {
                return null;
            }

            // Any exception while inflating makes the method return null instead of throwing.
            try
            {
                var _out = new System.IO.MemoryStream();
                // The input bytes are wrapped in a MemoryStream, and the output is whatever
                // pdf4net_symbol021's Read hands back.
                var input = new global::pdf4net_symbol02.pdf4net_symbol021(new System.IO.MemoryStream(b));

                // Output is pulled in chunks of up to 2048 bytes; l is reused as the request size,
                // so each later Read asks for no more than the previous call returned.
                int l = 2048;
                byte[] read = new byte[l];
                while (true)
                {
                    l = input.Read(read, 0, l);
                    // A Read result of zero or less ends the loop.
                    if (l <= 0)
                    {
                        break;
                    }
                    _out.Write(read, 0, l);
                }
                input.Close();
                return _out.ToArray();
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Perform standard lzw
        /// </summary>
        internal static byte[] LzwDecode(byte[] b)
        {
            if (b == null)
            {
                return null;
            }

            var lzw = new pdf4net_symbol001.pdf4net_symbol00();

            return lzw.ii(b);
        }

        /// <summary>
        /// Perform standard filter operations
        /// </summary>
        internal static byte[] DecodeFilters(byte[] b, string s)
        {
            if (b == null)
            {
                return null;
            }

            // The filter spec may be a single name such as "/FlateDecode" or an array such as
            // "[/ASCII85Decode /FlateDecode]"; splitting on space, brackets and slash leaves the
            // bare names plus empty strings, which match nothing.
            string[] a = s.Split(new char[] { ' ', '[', ']', '/' });
            // Filters run in the order they are listed, each taking the previous output, so the
            // array above first undoes ASCII85 and then inflates.
            for (int i = 0; i < a.Length; i++)
            {
                // Names are compared after trimming and lowering case; names not tested here, such
                // as RunLengthDecode or ASCIIHexDecode, leave the data unchanged.
                if (a[i].Trim().ToLower() == "ascii85decode")
                {
                    b = Ascii85Decode(b);
                }
				// "Fl" is the short name of FlateDecode. A failed inflate gives null, which any
				// later filter passes on as null.
				if (a[i].Trim().ToLower() == "flatedecode" || a[i].Trim().ToLower() == "fl")
                {
                    b = FlateDecode(b);
                }
				if (a[i].Trim().ToLower() == "lzwdecode")
                {
                    b = LzwDecode(b);
                }
            }
            return b;
        }

        /// <summary>
        /// This is a utility function that decodes an array as per specified predictors
        /// </summary>
        internal static byte[] DecodePredictor(byte[] data, int predictor, int bpc, int width, int numRows, int numComps)
        {
            // Predictors 0, 1 and 3 to 9, and predictors of 10 and up whose bits per component are
            // not 1, 4 or 8, return this input array itself unchanged.
            byte[] newData = data;

            // Parameters are checked only for the cases that index rows; the long product keeps
            // width*numComps+8 from overflowing int, which the row-size arithmetic below depends
            // on.
            if ((predictor == 2 || (predictor >= 10 && (bpc == 1 || bpc == 4 || bpc == 8))) &&
                (width <= 0 || numComps <= 0 || numRows < 0 || (long)width * numComps + 8 > int.MaxValue))
            {
                throw new PDFParserException("Invalid predictor parameters.");
            }

            // The default algo does nothing
            if (predictor == 2)
            {
                // TIFF predictor 2 stores each sample as the difference from the same component of
                // the pixel to its left, so the values are rebuilt by a running sum per row and
                // component. The output keeps the input length, and bytes after the last decoded
                // row stay 0.
                newData = new byte[data.Length];

                // Only whole rows are decoded, and at most numRows of them.
                int rowCount = System.Math.Min(numRows, data.Length / (width * numComps));
                for (int i = 0; i < rowCount; i++)
                {
                    // Copy first error
                    if (numComps >= 1) newData[i * width * numComps] = data[i * width * numComps];
                    // The first pixel of a row has no left neighbour and is copied as is:
                    // component 0 always, components 1 and 2 only when numComps is at least 3, and
                    // component 3 only when it is at least 4.
                    if (numComps >= 3)
                    {
                        newData[i * width * numComps + 1] = data[i * width * numComps + 1];
                        newData[i * width * numComps + 2] = data[i * width * numComps + 2];
                    }
                    if (numComps >= 4)
                        newData[i * width * numComps + 3] = data[i * width * numComps + 3];

                    // For gray data (numComps 1), the row 10, 5, 3 becomes 10, 15, 18; sums wrap
                    // at 256.
                    for (int j = 1; j < width; j++)
                    {
                        if (numComps == 1)
                            newData[i * width + j] = (byte)((data[i * width + j] + newData[i * width + j - 1]) & 0xFF);
                        // For multi-component pixels, component c of pixel j sits at the row start
                        // plus numComps*j + c and adds component c of pixel j-1.
                        if (numComps > 1)
                            newData[i * width * numComps + numComps * j] = (byte)((data[i * width * numComps + numComps * j] + newData[i * width * numComps + numComps * (j - 1)]) & 0xFF);
                        if (numComps >= 3)
                        {
                            newData[i * width * numComps + numComps * j + 1] = (byte)((data[i * width * numComps + numComps * j + 1] + newData[i * width * numComps + numComps * (j - 1) + 1]) & 0xFF);
                            newData[i * width * numComps + numComps * j + 2] = (byte)((data[i * width * numComps + numComps * j + 2] + newData[i * width * numComps + numComps * (j - 1) + 2]) & 0xFF);
                        }
                        if (numComps >= 4)
                            newData[i * width * numComps + numComps * j + 3] = (byte)((data[i * width * numComps + numComps * j + 3] + newData[i * width * numComps + numComps * (j - 1) + 3]) & 0xFF);
                    }
                }
            }
            // PNG predictors: each encoded row starts with a tag byte choosing that row's filter
            // (0 None, 1 Sub, 2 Up, 3 Average, 4 Paeth). The predictor argument only selects this
            // branch and is then overwritten by each row's tag.
            if (predictor >= 10)
            {
                // One bit per component: samples stay packed, and each row is handled byte by
                // byte.
                if (bpc == 1)
                {
                    // org is the row size in bits, including an 8-bit tag; res is the number of
                    // output bytes per row, which is the packed size (width+7)/8 for a single
                    // component and width*numComps otherwise.
                    int org = width * numComps + 8;
                    int res = width * numComps;
                    if (numComps == 1)
                        res = (width + 7) / 8;
                    
                    // rows is the encoded row stride in bytes, the bit count rounded up to whole
                    // bytes: width 10 with one component gives org 18 and rows 3, that is a tag
                    // byte plus two data bytes, with res 2.
                    int rows = org / 8;
                    if (rows * 8 < org)
                        rows++;

                    // Counts rows including a final partial one, capped at numRows; the output is
                    // rowCount*res bytes.
                    int rowCount = System.Math.Min(numRows, (data.Length + rows - 1) / rows);

                    // i is the output position, t the index of the current row, h the position of
                    // the byte within its row (1 for the first data byte), and first marks that no
                    // byte of this row has been decoded yet.
                    int i = 0, j, k = 0, h = 0, t = -1;
                    bool first = false;
                    newData = new byte[rowCount * res];

                    for (j = 0; j < data.Length; j++)
                    {
                        // A byte at a multiple of the stride is a row tag: it selects the filter
                        // for the bytes that follow and resets the per-row counters.
                        if (j % rows == 0)
                        {
                            predictor = data[j];
                            first = true;
                            t++;
                            h = 0;
                        }
                        else
                        {
                            h++;
                            switch (predictor)
                            {
                                // Every write checks i against the output length, so input beyond
                                // rowCount rows is read but not stored.
                                case 0:
                                    {
                                        if (i < newData.Length)
                                            newData[i] = data[j];
                                        i++;
                                        break;
                                    }
                                // Sub: the first byte of each row has no left neighbour and adds
                                // 0; later bytes add the previous output byte.
                                case 1:
                                    {
                                        int var = 0;
                                        int pr = (int)data[j];
                                        if (first || (i - 1) >= newData.Length)
                                        {
                                            first = false;
                                        }

                                        else
                                        {
                                            var = newData[i - 1];
                                        }
                                        var += pr;
                                        if (i < newData.Length)
                                            newData[i] = (byte)(var & 0xFF);
                                        i++;
                                        break;
                                    }
                                case 2:
                                    {
                                        int var = 0;
                                        int pr = (int)data[j];
                                        // Up: from the second row on, adds the byte res positions
                                        // back, the same column one row up; ByteAt yields 0 when
                                        // that falls outside the output.
                                        if (t > 0)
                                        {
                                            var = ByteAt(newData, i - res);
                                        }
                                        var += pr;
                                        if (i < newData.Length)
                                            newData[i] = (byte)(var & 0xFF);
                                        i++;
                                        break;
                                    }
                                case 3:
                                    {
                                        byte left = 0;
                                        byte up = 0;
                                        // Average: left counts only from the second data byte of a
                                        // row (h above 1), and up only from the second row;
                                        // missing neighbours are 0. With left 10 and up 21,
                                        // (int)15.5 = 15 is added.
                                        if (h - 1 > 0)
                                        {
                                            left = ByteAt(newData, i - 1);
                                        }
                                        if (t > 0)
                                        {
                                            up = ByteAt(newData, i - res);
                                        }
                                        int pr = (int)data[j];
                                        int var = pr + (int)((left + up) / 2.0);
                                        if (i < newData.Length)
                                            newData[i] = (byte)(var & 0xFF);
                                        i++;
                                        break;
                                    }
                                // Paeth: the upper-left byte is used only when both left and up
                                // exist, and PaethPredictor then picks one of the three
                                // neighbours.
                                case 4:
                                    {
                                        byte left = 0;
                                        byte up = 0;
                                        byte corner = 0;
                                        if (h - 1 > 0)
                                        {
                                            left = ByteAt(newData, i - 1);
                                        }
                                        if (t > 0)
                                        {
                                            up = ByteAt(newData, i - res);
                                        }
                                        if (h - 1 > 0 && t > 0)
                                        {
                                            corner = ByteAt(newData, i - res - 1);
                                        }
                                        int pr = (int)data[j];
                                        int var = PaethPredictor((int)left, (int)up, (int)corner);
                                        var += pr;
                                        if (i < newData.Length)
                                            newData[i] = (byte)(var & 0xFF);
                                        i++;
                                        break;
                                    }
                                // An unknown tag skips the byte without advancing i, so such bytes
                                // produce no output.
                                default:
                                    continue;
                            }
                        }
                    }
                }
                // Four bits per component: the output gets one byte per sample, with the nibble in
                // its low four bits.
                if (bpc == 4)
                {
                    // numput is the encoded row stride: the packed data bytes, rounded up, plus
                    // the tag. Width 3 with one component gives (int)(1.5+0.5)+1 = 3.
                    int numput = (int)((width * numComps) / 2.0 + 0.5) + 1;
                    // nop counts whole encoded rows; a trailing partial row is dropped.
                    int nop = data.Length / numput;
                    // Room for at most numRows rows of width*numComps samples each.
                    newData = new byte[System.Math.Min(numRows, nop) * width * numComps];
                    int ov = 0;
                    for (int i = 0; i < nop; i++)
                    {
                        // The row's tag byte; only rows tagged 0 are unpacked here.
                        predictor = data[i * numput];
                        // For any other tag, the output position jumps by width samples (capped at
                        // the end of the output), leaving those bytes 0, and the continue
                        // statements below then skip every data byte of the row.
                        if (predictor != 0) ov = System.Math.Min(ov + width, newData.Length);
                        int op = 0;
                        // j starts at 1 to step over the tag byte.
                        for (int j = 1; j < numput; j++)
                        {
                            switch (predictor)
                            {
                                case 0:
                                    {
                                        break;
                                    }
                                case 1:
                                    {
                                        continue;
                                    }
                                case 2:
                                    {
                                        continue;
                                    }
                                case 3:
                                    {
                                        continue;
                                    }
                                case 4:
                                    {
                                        continue;
                                    }
                                default:
                                    {
                                        continue;
                                    }
                            }
                            // Each byte yields up to two samples, high nibble first, and op stops
                            // the row at width samples. With width 3, the row bytes 0xAB 0xC0 give
                            // 0x0A, 0x0B, 0x0C, and the last nibble is dropped.
                            byte mixer = data[i * numput + j];
                            if (op < width && ov < newData.Length)
                            {
                                newData[ov] = (byte)((mixer >> 4) & 0x0F);
                                ov++;
                                op++;
                            }
                            if (op < width && ov < newData.Length)
                            {
                                newData[ov] = (byte)((mixer) & 0x0F);
                                ov++;
                                op++;
                            }
                        }
                    }
                }
                // Eight bits per component: PNG row filtering with one output byte per input data
                // byte.
                if (bpc == 8)
                {
                    // numput is the encoded row stride (tag plus data), and resx is the decoded
                    // row length.
                    int numput = width * numComps + 1;
                    int resx = width * numComps;
                    // Only whole rows are decoded, and at most numRows of them.
                    int rowCount = System.Math.Min(numRows, data.Length / numput);
                    newData = new byte[rowCount * resx];
                    for (int i = 0; i < rowCount; i++)
                    {
                        // Each row's tag byte selects the filter for that row.
                        predictor = data[i * numput];
                        for (int j = 0; j < resx; j++)
                        {
                            switch (predictor)
                            {
                                case 0:
                                    {
                                        newData[i * resx + j] = data[i * numput + j + 1];
                                        break;
                                    }
                                case 1:
                                    {
                                        int va = 0;
                                        short pr = data[i * numput + j + 1];
                                        // Sub adds the same component of the pixel to the left,
                                        // numComps bytes back, and the first pixel of a row adds
                                        // 0. With numComps 3, the data 10, 20, 30, 1, 2, 3 becomes
                                        // 10, 20, 30, 11, 22, 33.
                                        if (j >= numComps)
                                        {
                                            va = newData[i * resx + j - numComps];
                                        }
                                        va += pr;
                                        byte fr = (byte)(va & 0xff);
                                        newData[i * resx + j] = fr;
                                        break;
                                    }
                                case 2:
                                    {
                                        short pr = data[i * numput + j + 1];
                                        int va = 0;
                                        // Up adds the byte in the same column of the previous
                                        // decoded row; the first row adds 0.
                                        if (i > 0)
                                        {
                                            va = newData[(i - 1) * resx + j];
                                        }
                                        va += pr;
                                        byte fr = (byte)(va & 0xff);
                                        newData[i * resx + j] = fr;
                                        break;
                                    }
                                case 3:
                                    {
                                        byte left = j >= numComps ? ByteAt(newData, i * resx + j - numComps) : (byte)0;
                                        byte up = i > 0 ? newData[(i - 1) * resx + j] : (byte)0;
                                        short pr = data[i * numput + j + 1];
                                        // "Average" uses floor((left + up) / 2), where a missing
                                        // neighbour counts as 0.
                                        int va = pr + (left + up) / 2;
                                        byte fr = (byte)(va & 0xff);
                                        newData[i * resx + j] = fr;
                                        break;
                                    }
                                case 4:
                                    {
                                        byte left = 0;
                                        byte up = 0;
                                        byte corner = 0;
                                        if (j >= numComps)
                                        {
                                            left = ByteAt(newData, i * resx + j - numComps);
                                        }
                                        if (i > 0)
                                        {
                                            up = newData[(i - 1) * resx + j];
                                        }
                                        // The upper-left neighbour is taken only when both left
                                        // and up exist; otherwise it stays 0 for Paeth.
                                        if (j >= numComps && i > 0)
                                        {
                                            int opa = (i - 1) * resx + j - numComps;
                                            if (opa >= 0)
                                            {
                                                corner = newData[opa];
                                            }
                                        }
                                        short pr = data[i * numput + j + 1];
                                        int va = PaethPredictor((int)left, (int)up, (int)corner);
                                        va += pr;
                                        byte fr = (byte)(va & 0xff);
                                        newData[i * resx + j] = fr;
                                        break;
                                    }
                                // Unknown tags copy the data bytes unchanged, like tag 0.
                                default:
                                    {
                                        newData[i * resx + j] = data[i * numput + j + 1];
                                        break;
                                    }
                            }
                        }
                    }
                }
            }
            // When no branch applied, this is the input array itself, not a copy.
            return newData;
        }

        /// <summary>
        /// Bounds-checked read used by the predictors: an index before the start or past the end
        /// reads as 0, the value PNG filters use for missing neighbours.
        /// </summary>
        private static byte ByteAt(byte[] array, int index)
        {
            return (index >= 0 && index < array.Length) ? array[index] : (byte)0;
        }

        /// <summary>
        /// Paeth choice from PNG: taking the estimate left + up - corner, pr, pl and pc are its
        /// distances to left, up and corner, and the nearest wins, with ties going to left, then
        /// up. For left 10, up 20 and corner 15 the distances are 5, 5 and 0, so 15 is returned.
        /// </summary>
        private static int PaethPredictor(int left, int up, int corner)
        {
            int pr = System.Math.Abs(up - corner);
            int pl = System.Math.Abs(left - corner);
            int pc = System.Math.Abs(left + up - corner * 2);

            if (pr <= pl && pr <= pc)
            {
                return left;
            }
            else if (pl <= pc)
            {
                return up;
            }
            else
            {
                return corner;
            }
        }

        /// <summary>
        /// This is a utility function that decodes an array as per specified predictors
        /// </summary>
        internal static byte[] DecodeStreamPredictor(byte[] data, int predictor, int columns)
        {
            // Only predictors 2 and 12 change the data; any other value returns this input array
            // itself.
            byte[] newData = data;

            // The default algo does nothing
            if (predictor == 2 && data.Length > 0)
            {
                // Predictor 2 here treats the whole array as one row of one-byte samples: each
                // output byte is the running sum of the input so far, modulo 256, so 1, 2, 3 gives
                // 1, 3, 6.
                newData = new byte[data.Length];

                newData[0] = data[0];
                for (int i = 1; i < newData.Length; i++)
                {
                    newData[i] = (byte)((data[i] + newData[i - 1]) & 0xFF);
                }
            }
            if (predictor == 12)
            {
                // columns + 1 is the row stride, so int.MaxValue would overflow it.
                if (columns <= 0 || columns == int.MaxValue)
                {
                    throw new PDFParserException("Invalid predictor parameters.");
                }
                // Each row is one tag byte plus columns data bytes. The tags are skipped, not
                // read, so every row is decoded as PNG Up. A trailing partial row is dropped.
                int rows = data.Length / (columns + 1);
                int setsize = rows * columns;
                newData = new byte[setsize];
                // The first row has no row above and is copied without its tag; the setsize bound
                // stops the copy when there are no whole rows.
                for (int i = 1; i <= columns && i <= setsize; i++)
                {
                    newData[i - 1] = data[i];
                }

                for (int i = 1; i < rows; i++)
                {
                    for (int j = 0; j < columns; j++)
                    {
                        // Later rows add the decoded byte above: with columns 2, the data 2, 5, 6,
                        // 2, 1, 1 gives the rows 5, 6 and 6, 7.
                        newData[i * columns + j] = (byte)((data[i * (columns + 1) + j + 1] + newData[(i - 1) * columns + j]) % 256);
                    }
                }
            }

            return newData;
        }

        /// <summary>
        /// Compresses a buffer of data bytes using the default compression method.
        /// </summary>
        internal static byte[] FlateEncode(byte[] data)
        {
            if (data == null)
            {
                return null;
            }

            // The compressed output collects in this memory stream.
            var mstream = new System.IO.MemoryStream();
            // Data is written through a pdf4net_symbol06 stream built over mstream.
            var stream = new global::pdf4net_symbol04.pdf4net_symbol06(mstream, new global::pdf4net_symbol02.pdf4net_symbol06());
            stream.Write(data, 0, data.Length);
            stream.Flush();
            // The bytes are taken from mstream only after Write, Flush and this call on the
            // wrapping stream have run, in that order.
            stream.pdf4net_symbol00();
            mstream.Seek(0, System.IO.SeekOrigin.Begin);
            var ret = mstream.ToArray();
            mstream.Close();
            return ret;
        }

        /// <summary>
        /// Passes the data through the security manager, or returns it unchanged when there is
        /// no security manager or no data.
        /// </summary>
        internal static byte[] ProcessData(GARSALIX.Components.PDF4NET.Security.PDFSecurityManager manager, int objectNumber, int objectRevision, byte[] data)
        {
            // ProcessData and ProcessStringData both call evg with the object number and revision,
            // while ProcessRawData calls pdf4net_symbol01 instead. A null manager or null data
            // returns data itself.
            return (manager == null || data == null) ? data : manager.evg(data, objectNumber, objectRevision);
        }

        /// <summary>
        /// Passes the data through the security manager, or returns it unchanged when there is
        /// no security manager or no data.
        /// </summary>
        internal static byte[] ProcessStringData(GARSALIX.Components.PDF4NET.Security.PDFSecurityManager manager, int objectNumber, int objectRevision, byte[] data)
        {
            // Same call as ProcessData, so the two give the same result for the same arguments.
            return (manager == null || data == null) ? data : manager.evg(data, objectNumber, objectRevision);
        }

        /// <summary>
        /// Same null checks as ProcessData, but the bytes go to the manager's pdf4net_symbol01
        /// rather than to evg.
        /// </summary>
        internal static byte[] ProcessRawData(GARSALIX.Components.PDF4NET.Security.PDFSecurityManager manager, int objectNumber, int objectRevision, byte[] data)
        {
            return (manager == null || data == null) ? data : manager.pdf4net_symbol01(data, objectNumber, objectRevision);
        }

        /// <summary>
        /// Convert returned data of ProcessData* functions to string for security management purpose
        /// </summary>
        internal static string ProcessDataToString(GARSALIX.Components.PDF4NET.Security.PDFSecurityManager manager, int objectNumber, int objectRevision, byte[] data)
        {
            // The processed bytes, or the original ones when nothing was processed, are turned
            // into a string by pdf4net_symbol03.pdf4net_symbol01.
            var temp = ProcessData(manager, objectNumber, objectRevision, data);
            return GARSALIX.Components.PDF4NET.pdf4net_symbol03.pdf4net_symbol01(temp);
        }

        /// <summary>
        /// Convert returned data of ProcessData* functions to string for security management purpose
        /// </summary>
        internal static string ProcessStringDataToString(GARSALIX.Components.PDF4NET.Security.PDFSecurityManager manager, int objectNumber, int objectRevision, byte[] data)
        {
            var temp = ProcessStringData(manager, objectNumber, objectRevision, data);
            return GARSALIX.Components.PDF4NET.pdf4net_symbol03.pdf4net_symbol01(temp);
        }

        /// <summary>
        /// Convert returned data of ProcessData* functions to string for security management purpose
        /// </summary>
        internal static string ProcessRawDataToString(GARSALIX.Components.PDF4NET.Security.PDFSecurityManager manager, int objectNumber, int objectRevision, byte[] data)
        {
            var temp = ProcessRawData(manager, objectNumber, objectRevision, data);
            return GARSALIX.Components.PDF4NET.pdf4net_symbol03.pdf4net_symbol01(temp);
        }

        /// <summary>
        /// Replaces HTML escape sequences with the characters they stand for and
        /// escapes any remaining bare ampersands.
        /// </summary>
        internal static string HtmlDecode(string text)
        {
            // Pairs of entity and character covering &nbsp; to &yuml;, mapped in order to
            // U+00A0..U+00FF; even indexes hold entities and odd indexes their characters.
            string[] ascii =
            {
                "&nbsp;", "\xA0",
                "&iexcl;", "\xA1",
                "&cent;", "\xA2",
                "&pound;", "\xA3",
                "&curren;", "\xA4",
                "&yen;", "\xA5",
                "&brvbar;", "\xA6",
                "&sect;", "\xA7",
                "&uml;", "\xA8",
                "&copy;", "\xA9",
                "&ordf;", "\xAA",
                "&laquo;", "\xAB",
                "&not;", "\xAC",
                "&shy;", "\xAD",
                "&reg;", "\xAE",
                "&macr;", "\xAF",
                "&deg;", "\xB0",
                "&plusmn;", "\xB1",
                "&sup2;", "\xB2",
                "&sup3;", "\xB3",
                "&acute;", "\xB4",
                "&micro;", "\xB5",
                "&para;", "\xB6",
                "&middot;", "\xB7",
                "&cedil;", "\xB8",
                "&sup1;", "\xB9",
                "&ordm;", "\xBA",
                "&raquo;", "\xBB",
                "&frac14;", "\xBC",
                "&frac12;", "\xBD",
                "&frac34;", "\xBE",
                "&iquest;", "\xBF",
                "&Agrave;", "\xC0",
                "&Aacute;", "\xC1",
                "&Acirc;", "\xC2",
                "&Atilde;", "\xC3",
                "&Auml;", "\xC4",
                "&Aring;", "\xC5",
                "&AElig;", "\xC6",
                "&Ccedil;", "\xC7",
                "&Egrave;", "\xC8",
                "&Eacute;", "\xC9",
                "&Ecirc;", "\xCA",
                "&Euml;", "\xCB",
                "&Igrave;", "\xCC",
                "&Iacute;", "\xCD",
                "&Icirc;", "\xCE",
                "&Iuml;", "\xCF",
                "&ETH;", "\xD0",
                "&Ntilde;", "\xD1",
                "&Ograve;", "\xD2",
                "&Oacute;", "\xD3",
                "&Ocirc;", "\xD4",
                "&Otilde;", "\xD5",
                "&Ouml;", "\xD6",
                "&times;", "\xD7",
                "&Oslash;", "\xD8",
                "&Ugrave;", "\xD9",
                "&Uacute;", "\xDA",
                "&Ucirc;", "\xDB",
                "&Uuml;", "\xDC",
                "&Yacute;", "\xDD",
                "&THORN;", "\xDE",
                "&szlig;", "\xDF",
                "&agrave;", "\xE0",
                "&aacute;", "\xE1",
                "&acirc;", "\xE2",
                "&atilde;", "\xE3",
                "&auml;", "\xE4",
                "&aring;", "\xE5",
                "&aelig;", "\xE6",
                "&ccedil;", "\xE7",
                "&egrave;", "\xE8",
                "&eacute;", "\xE9",
                "&ecirc;", "\xEA",
                "&euml;", "\xEB",
                "&igrave;", "\xEC",
                "&iacute;", "\xED",
                "&icirc;", "\xEE",
                "&iuml;", "\xEF",
                "&eth;", "\xF0",
                "&ntilde;", "\xF1",
                "&ograve;", "\xF2",
                "&oacute;", "\xF3",
                "&ocirc;", "\xF4",
                "&otilde;", "\xF5",
                "&ouml;", "\xF6",
                "&divide;", "\xF7",
                "&oslash;", "\xF8",
                "&ugrave;", "\xF9",
                "&uacute;", "\xFA",
                "&ucirc;", "\xFB",
                "&uuml;", "\xFC",
                "&yacute;", "\xFD",
                "&thorn;", "\xFE",
                "&yuml;", "\xFF"
            };

            int i;

            // Each entity is replaced everywhere, one table entry at a time. Matching is
            // case-sensitive, so "&Eacute;" and "&eacute;" map to different characters while
            // "&EACUTE;" stays as it is.
            System.Text.StringBuilder sb = new System.Text.StringBuilder(text);
            for (i = 0; i < ascii.Length / 2; i++)
                sb.Replace(ascii[(2 * i)], ascii[(2 * i) + 1]);
            string _output = sb.ToString();

            System.Text.StringBuilder sb2 = new System.Text.StringBuilder();
            var shope = false;
            // A bare '&' that is not the start of &quot;, &amp;, &gt; or &lt; becomes "&amp;". For
            // example, "a & b" becomes "a &amp; b". Those four entities are left as they are.
            for (i = 0; i < _output.Length; i++)
            {
                // Each character is copied first; after a '&', the text "amp;" is added unless one
                // of the four kept entities follows.
                sb2.Append(_output[i]);
                if (_output[i] == '&')
                {
                    shope = false;
                    // Each check first makes sure enough characters follow the '&' so that the
                    // lookahead cannot read past the end.
                    if (i + 5 < _output.Length)
                        if (_output[i + 1] == 'q' && _output[i + 2] == 'u' && _output[i + 3] == 'o' && _output[i + 4] == 't' && _output[i + 5] == ';')
                            shope = true;
                    if (i + 4 < _output.Length && !shope)
                        if (_output[i + 1] == 'a' && _output[i + 2] == 'm' && _output[i + 3] == 'p' && _output[i + 4] == ';')
                            shope = true;
                    if (i + 3 < _output.Length && !shope)
                        if (_output[i + 1] == 'g' && _output[i + 2] == 't' && _output[i + 3] == ';' || _output[i + 1] == 'l' && _output[i + 2] == 't' && _output[i + 3] == ';')
                            shope = true;
                    // Numeric references and other entities are escaped too: "&#169;" becomes
                    // "&amp;#169;" and "&apos;" becomes "&amp;apos;".
                    if (!shope)
                        sb2.Append("amp;");
                }
            }

            return sb2.ToString();
        }

        /// <summary>
        /// This function takes a string and converts all non ASCII
        /// characters to their hex value
        /// </summary>
        /// <param name="str">The string to convert.</param>
        /// <returns>The string in the format "Blfdsj#20fiojds"</returns>
        internal static string EscapeName(string str)
        {
            System.Text.StringBuilder outStr = new System.Text.StringBuilder();
            for (int i = 0; i < str.Length; i++)
            {
                // A character is written as #XX when either pdf4net_symbol001 test returns true
                // for it, when it is above 127, or when it is '#' itself, so "A#B" becomes
                // "A#23B". The (byte) cast keeps only the low eight bits, so characters above
                // U+00FF are tested and written by those bits alone.
                if (Cos.pdf4net_symbol001.pdf4net_symbol01((byte)str[i]) || Cos.pdf4net_symbol001.pdf4net_symbol00((byte)str[i]) ||
                     (byte)str[i] > 127 || str[i] == '#')
                {
                    // Invariant culture and the X2 format give exactly two uppercase hex digits,
                    // so the byte 0xE9 becomes "#E9".
                    outStr.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "#{0:X2}", (byte)str[i]);
                }
                else
                {
                    outStr.Append(str[i]);
                }
            }
            return outStr.ToString();
        }

        /// <summary>
        /// This function will take a string where the characters have been replaced with their
        /// hex equivalent (ie: #20) and convert it to ascii.
        /// </summary>
        /// <param name="str">The string with replace characters.</param>
        /// <returns>The string converted to ascii.</returns>
        internal static string UnescapeName(string str)
        {
            // Null gives an empty string rather than null.
            if (str == null)
            {
                return "";
            }
            else
            {
                System.Text.StringBuilder retval = new System.Text.StringBuilder();
                for (int i = 0; i < str.Length; i++)
                {
                    if (str[i] == '#')
                    {
                        // Each '#' must be followed by two hex digits: fewer than two remaining
                        // characters make Substring throw, and non-hex characters make int.Parse
                        // throw. "A#20B" gives "A B".
                        string hex = str.Substring(i + 1, 2);
                        int ch = int.Parse(hex, System.Globalization.NumberStyles.HexNumber);
                        retval.Append((char)ch);
                        // Skips the two digits, and the loop's i++ then moves on to the next
                        // character.
                        i += 2;
                    }
                    else
                    {
                        retval.Append(str[i]);
                    }
                }

                return retval.ToString();
            }
        }

        /// <summary>
        /// Compares two arrays of any element type, requiring equal lengths and equal values at
        /// each position.
        /// </summary>
        internal static bool ArraysEqual(System.Array str, System.Array cstr)
        {
            // Two nulls count as equal; one null and one array do not.
            if (str == null && cstr == null)
            {
                return true;
            }
            if (str == null && cstr != null)
            {
                return false;
            }
            if (str != null && cstr == null)
            {
                return false;
            }
            if (str.Length != cstr.Length)
            {
                return false;
            }
            var i = 0;
            // foreach walks the elements in order while i tracks the matching index for GetValue
            // on the other array.
            foreach (var val in str)
            {
                // Elements are compared with object.Equals on boxed values, so int 1 and long 1
                // differ, while two strings with the same characters match.
                if (!val.Equals(cstr.GetValue(i)))
                {
                    return false;
                }
                i += 1;
            }
            return true;
        }
        #endregion Methods

		/// <summary>
		/// Classifies text by its characters: WesternAnsi when all are U+00FF or below (an empty
		/// string included), WesternUnicode for higher ones, and a CJK value when one of the tested
		/// ranges appears. Korean and Japanese end the scan at once, while Chinese keeps scanning,
		/// so a CJK ideograph followed by a kana character ends as Japanese.
		/// </summary>
		internal static global::pdf4net_symbol04.pdf4net_symbol05 DetectCharset(string text)
        {
			global::pdf4net_symbol04.pdf4net_symbol05 charset = global::pdf4net_symbol04.pdf4net_symbol05.WesternAnsi;
            for (int i = 0; i < text.Length; i++)
            {
                // A character above U+00FF only upgrades WesternAnsi; it never replaces a CJK
                // value already found.
                if (text[i] > 0xff)
					if (charset == global::pdf4net_symbol04.pdf4net_symbol05.WesternAnsi)
                        charset = global::pdf4net_symbol04.pdf4net_symbol05.WesternUnicode;

                // Hangul Jamo, Hangul Compatibility Jamo and Hangul syllable ranges: the first
                // such character decides Korean and stops the scan.
                if (text[i] >= 0x1100 && text[i] <= 0x11ff ||
                    text[i] >= 0x3130 && text[i] <= 0x318f ||
                    text[i] >= 0xac00 && text[i] <= 0xd7a3)
                {
                    charset = global::pdf4net_symbol04.pdf4net_symbol05.Korean;
                    break;
                }


                // CJK ideographs from U+3400 to U+9FFF give Chinese, but the scan goes on, and a
                // later Hangul or kana character still overrides it.
                if (text[i] >= 0x3400 && text[i] <= 0x9fff)
                    charset = global::pdf4net_symbol04.pdf4net_symbol05.Chinese;


                // Hiragana and Katakana, U+3040 to U+30FF, decide Japanese and stop the scan.
                if (text[i] >= 0x3040 && text[i] <= 0x30ff)
                {
                    charset = global::pdf4net_symbol04.pdf4net_symbol05.Japanese;
                    break;
                }
            }

            return charset;
        }

        /// <summary>
        /// Returns a font able to show text, or font itself when the text is null or empty, is
        /// plain WesternAnsi, or needs a replacement this method does not make. dictionary is a
        /// cache shared across calls: fonts created here are stored under "Font:" plus a name and
        /// reused later, and a reused font keeps the size it was given when first created.
        /// </summary>
        internal static GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFontBase GetFontForText(GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFontBase font,
                string text, System.Collections.Generic.Dictionary<string, object> dictionary)
        {
            GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFontBase retFont = font;
            // Null text returns font without reaching DetectCharset, which would throw on null
            // because it reads text.Length.
            if (!string.IsNullOrEmpty(text))
            {
				var charset = DetectCharset(text);
                // WesternAnsi has no case, so it keeps the original font.
                switch (charset)
                {
					case global::pdf4net_symbol04.pdf4net_symbol05.WesternUnicode:
                        {
                            // A standard PDFFont is swapped for a TrueType system font chosen from
                            // its face.
                            if (font as GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFont != null)
                            {
                                GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFont pdfFont = font as GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFont;

                                // Helvetica maps to Arial, Courier to Courier New and TimesRoman
                                // to Times New Roman; any other face keeps the Arial default.
                                string fontName = "Arial";
                                switch (pdfFont.FontFace)
                                {
                                    case GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFontFace.Helvetica:
                                        {
                                            fontName = "Arial";
                                            break;
                                        }
                                    case GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFontFace.Courier:
                                        {
                                            fontName = "Courier New";
                                            break;
                                        }
                                    case GARSALIX.Components.PDF4NET.Graphics.Fonts.PDFFontFace.TimesRoman:
                                        {
                                            fontName = "Times New Roman";
                                            break;
                                        }
                                }

                                // The key depends only on the face name, so PDFFonts of one face
                                // share an entry, and the TrueTypeFont branch below uses the same
                                // "Font:" key space. An entry of another type under the key
                                // becomes null through the as cast.
                                if (dictionary.ContainsKey("Font:" + fontName))
                                {
                                    retFont = dictionary["Font:" + fontName] as GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont;
                                }
                                else
                                {
                                    // The font is created at 10 points only to build the
                                    // TrueTypeFont; its size is replaced right after, and the
                                    // System.Drawing font is disposed once the TrueTypeFont
                                    // exists.
                                    System.Drawing.Font lFont = new System.Drawing.Font(fontName, 10.0f, System.Drawing.FontStyle.Regular);
                                    retFont = new GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont(lFont, true, true);
                                    retFont.Size = font.Size;
                                    lFont.Dispose();

                                    // Cached, so later calls for the same face reuse this
                                    // TrueTypeFont with the size set here.
                                    dictionary["Font:" + fontName] = retFont;
                                }
                            }
                            else
                            {
                                if (font as GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont != null)
                                {
                                    GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont trueTypeFont = font as GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont;

                                    // Only TrueType fonts that report word spacing support are
                                    // replaced; others are returned unchanged.
                                    if (trueTypeFont.IsWordSpacingSupported)
                                    {
                                        if (dictionary.ContainsKey("Font:" + trueTypeFont.FontName))
                                        {
                                            retFont = dictionary["Font:" + trueTypeFont.FontName] as GARSALIX.Components.PDF4NET.Graphics.Fonts.TrueTypeFont;
                                        }
                                        else
                                        {
                                            // The replacement comes from eme on the original font
                                            // and is cached under that font's name.
                                            retFont = trueTypeFont.eme();
                                            
                                            dictionary["Font:" + trueTypeFont.FontName] = retFont;
                                        }
                                    }

                                }
                            }
                        }
                        break;
					case global::pdf4net_symbol04.pdf4net_symbol05.Chinese:
                        {

                            // Each CJK charset uses one fixed CJKFont face, created with the
                            // requesting font's size and cached under a fixed key, so later text
                            // in the same script gets the first size.
                            if (dictionary.ContainsKey("Font:SinoTypeSongLight"))
                            {
                                retFont = dictionary["Font:SinoTypeSongLight"] as GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont;
                            }
                            else
                            {
                                retFont = new GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont(GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFontFace.SinoTypeSongLight, font.Size);

                                dictionary["Font:SinoTypeSongLight"] = retFont;
                            }
                        }
                        break;
					case global::pdf4net_symbol04.pdf4net_symbol05.Japanese:
                        {
                            if (dictionary.ContainsKey("Font:KozMinProVIRegular"))
                            {
                                retFont = dictionary["Font:KozMinProVIRegular"] as GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont;
                            }
                            else
                            {
                                retFont = new GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont(GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFontFace.KozMinProVIRegular, font.Size);

                                dictionary["Font:KozMinProVIRegular"] = retFont;
                            }
                        }
                        break;
					case global::pdf4net_symbol04.pdf4net_symbol05.Korean:
                        {
                            if (dictionary.ContainsKey("Font:HanyangSystemsGothicMedium"))
                            {
                                retFont = dictionary["Font:HanyangSystemsGothicMedium"] as GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont;
                            }
                            else
                            {
                                retFont = new GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFont(GARSALIX.Components.PDF4NET.Graphics.Fonts.CJKFontFace.HanyangSystemsGothicMedium, font.Size);

                                dictionary["Font:HanyangSystemsGothicMedium"] = retFont;
                            }
                        }
                        break;


                }
            }

            return retFont;
        }

    }
}
