/*
 * Writes PDF syntax straight to a Stream as single bytes: numbers, color operators, the file
 * header, and a fixed banner drawn into a page content stream. Numbers always come before their
 * operator, and each number is followed by a space, so an operator string can follow at once.
 * Nothing is kept between calls; each number writer makes its own scratch buffer. The banner
 * writer also rewinds the content stream, replaces it with the result of Filter.ConnectQueue, and
 * sets its Filter entry to FlateDecode. A separate helper gives the local time zone's offset from
 * UTC for a date.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Globalization;

using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
    /// <summary>
    /// Has no instance state; its only member that does anything is the static offset helper.
    /// </summary>
    internal class FileTable
    {
        public FileTable() { }

        /// <summary>
        /// Returns the offset of the local time zone from UTC for the given date.
        /// </summary>
        internal static TimeSpan GenerateContext(DateTime dateTime)
        {
            // The offset is taken for the date passed in, so a date inside daylight saving time
            // can give a different offset than one outside it.
            return TimeZoneInfo.Local.GetUtcOffset(dateTime);
        }
    }

    /// <summary>
    /// Holds only static helpers that write PDF content operators and numbers byte by byte to any
    /// writable Stream.
    /// </summary>
    internal class AspectType
    {
        public AspectType() { }

        /// <summary>
        /// Write the color components followed by the matching color operator.
        /// </summary>
        internal static void GenerateContext(Stream stream, double[] values, int offset, int count, bool stroking)
        {
            // The operands go first because PDF operators follow their operands. For example,
            // count 1 with value 0.5 and stroking false writes "0.5 g ".
            ResolvePartition(stream, values, offset, count);
            // The component count picks the color space: 1 is gray (G/g), 3 is RGB (RG/rg), 4 is
            // CMYK (K/k), and the uppercase form is used for stroking. For any other count the
            // numbers are written with no operator after them.
            switch (count)
            {
                case 1:
                    CloneServer(stream, stroking ? "G " : "g ");
                    break;
                case 3:
                    CloneServer(stream, stroking ? "RG " : "rg ");
                    break;
                case 4:
                    CloneServer(stream, stroking ? "K " : "k ");
                    break;
            }
        }

        /// <summary>
        /// Write the literal string to the output stream.
        /// </summary>
        internal static void CloneServer(Stream stream, string text)
        {
            // Each char is cast to a byte and keeps only its low 8 bits. The bytes match the text
            // one for one only for characters up to U+00FF; PDF operators and names fit in this
            // range.
            for (int index = 0; index < text.Length; index++)
            { stream.WriteByte((byte)text[index]); }
        }

        /// <summary>
        /// Write the characters to the output stream.
        /// </summary>
        internal static void AddAddin(Stream stream, params char[] chars)
        {
            // Works like CloneServer, but takes single characters, such as delimiters, without
            // building a string first.
            for (int index = 0; index < chars.Length; index++)
            { stream.WriteByte((byte)chars[index]); }
        }

        /// <summary>
        /// Write a list of double values in the output stream.
        /// </summary>
        internal static void ResolvePartition(Stream stream, params double[] values)
        {
            // Writes the whole array; it is the same as calling the ranged overload with offset 0
            // and count values.Length.
            ResolvePartition(stream, values, 0, values.Length);
        }

        /// <summary>
        /// Write a list of double values (with up to 8 decimals) in the output stream.
        /// </summary>
        internal static void ResolvePartition(Stream stream, double[] values, int offset, int count)
        {
            // The digits are built from the right end of this 128-byte buffer toward the left. The
            // longest possible number, a sign plus 10 integer digits, a point and 8 decimals,
            // easily fits.
            byte[] buffer = new byte[128];

            for (int index = 0; index < count; index++)
            {
                // The clamp keeps value * 1e9 at no more than 1e18, which fits in a long (about
                // 9.22e18). The clamped value is stored back into the caller's array.
                if (values[index + offset] > 1000000000) { values[index + offset] = 1000000000; }
                // Multiplying by 1e9 and then dividing by 10 keeps exactly 8 decimal digits as an
                // integer, truncated toward zero. For example, 1.5 becomes 1500000000 and then
                // 150000000.
                long scaled = ((long)(values[index + offset] * 1000000000));
                // The sign is dropped here; it is added back as a '-' after the integer digits, by
                // checking the original value again.
                if (scaled < 0) { scaled = -scaled; }
                scaled /= 10;
                // Magnitudes below 1e-8 truncate to 0 and are written as a bare "0", with no minus
                // sign even for a tiny negative value.
                if (scaled == 0) { stream.WriteByte((byte)'0'); }
                else
                {
                    // position moves left as digits are placed. end records the rightmost byte to
                    // write, so trailing fractional zeros are cut off.
                    int position = buffer.Length - 1; int end = 0;
                    // Always takes exactly 8 fractional digits, least significant first. These
                    // fill positions 127 down to 120, and position ends at 119.
                    for (int fraction = 0; fraction < 8; fraction++)
                    {
                        byte digit = (byte)(scaled % 10);
                        scaled = scaled / 10;
                        buffer[position] = (byte)(digit + (byte)('0'));
                        // The first non-zero digit met is the rightmost significant decimal, so it
                        // becomes the last byte written. For 1.5, the '5' lands at 120 and end =
                        // 120.
                        if (digit != 0 && end == 0) { end = position; }
                        position--;
                    }
                    // A point is written only if some fractional digit is non-zero. Otherwise end
                    // is set to 119, where the last integer digit will land, so 2.0 is written as
                    // "2" with no point or zeros.
                    if (end != 0)
                    { buffer[position] = (byte)'.'; position--; }
                    else { end = position; }

                    // Writes integer digits right to left and stops once the quotient reaches 0,
                    // so at least one digit is written. A value such as 0.25 still gets its
                    // leading "0".
                    while (true)
                    {
                        byte integerDigit = (byte)(scaled % 10);
                        scaled = scaled / 10;
                        buffer[position] = (byte)(integerDigit + (byte)('0'));
                        if (scaled == 0)
                        {
                            // The original value is checked because scaled has already been made
                            // positive. For example, -0.25 is written as "-0.25" from position 117
                            // to 121.
                            if (values[index + offset] < 0)
                            { position--; buffer[position] = (byte)'-'; }
                            break;
                        }
                        position--;
                    }
                    // Writes from the leftmost character (sign or first digit) through end. For
                    // 1.5 this is positions 118 to 120, the 3 bytes "1.5".
                    stream.Write(buffer, position, end - position + 1);
                }
                // The space after each number separates it from the next operand or from the
                // operator that follows.
                stream.WriteByte((byte)' ');
            }
        }

        /// <summary>
        /// Write a list of long integers in the output stream.
        /// </summary>
        internal static void OpenIcon(Stream stream, params long[] values)
        {
            // Digits fill this buffer from its last byte backward. A long has at most 19 digits
            // plus a sign, which is far below 128.
            byte[] buffer = new byte[128];

            for (int index = 0; index < values.Length; index++)
            {
                long value = values[index];
                // Zero needs its own case because the digit loop below would write nothing for it.
                if (value == 0) { stream.WriteByte((byte)'0'); }
                else
                {
                    // position starts past the last byte because it is decremented before each
                    // write.
                    int position = buffer.Length;
                    while (value != 0)
                    {
                        // Taking Math.Abs of the remainder gives digits 0 to 9 for negative values
                        // without negating the whole value, so long.MinValue does not overflow.
                        // For example, -305 gives digits 5, 0, 3.
                        byte digit = (byte)Math.Abs(value % 10);
                        value = value / 10;
                        position--;
                        buffer[position] = (byte)(digit + (byte)('0'));
                    }
                    // The sign comes from the original element, because value has been divided
                    // down to 0 by this point.
                    if (values[index] < 0)
                    { position--; buffer[position] = (byte)'-'; }
                    // Writes the sign and digits up to the end of the buffer, for example "-305"
                    // for -305.
                    stream.Write(buffer, position, buffer.Length - position);
                }
                // Each integer is followed by a space, the same as the double writer does.
                stream.WriteByte((byte)' ');
            }
        }

        /// <summary>
        /// Write the pdf format header.
        /// </summary>
        internal static void ResolveDisk(Stream stream, string version)
        {
            // The first header line is "%PDF-" plus three version characters and CRLF. Bytes 5 to
            // 7 are left as zero placeholders until the next line fills them.
            byte[] header = new byte[] { (byte)'%', (byte)'P', (byte)'D', (byte)'F', (byte)'-', 0, 0, 0, (byte)'\r', (byte)'\n' };
            // Exactly the first three characters of version are used, so it must have at least
            // three. "1.7" gives "%PDF-1.7\r\n".
            header[5] = (byte)version[0]; header[6] = (byte)version[1]; header[7] = (byte)version[2];

            stream.Write(header, 0, header.Length);

            // This text is written only in the byte-shifted form built below and never as plain
            // text.
            string productText = "PDF4NET:12.0.1.1";

            header = new byte[productText.Length + 3];
            header[0] = (byte)'%';
            // Adding 0x80 sets the high bit of every byte after the '%'. A PDF comment line made
            // of bytes above 127 right after the header lets tools treat the file as binary data.
            for (int i = 0; i < productText.Length; i++) { header[i + 1] = (byte)(0x80 + productText[i]); }
            // The last two of the Length + 3 bytes close the comment line with CRLF, after the '%'
            // and the shifted characters.
            header[header.Length - 2] = (byte)'\r'; header[header.Length - 1] = (byte)'\n';

            stream.Write(header, 0, header.Length);
        }

        /// <summary>
        /// Draw the product banner with the version in the header and footer of the page and compress the content.
        /// </summary>
        internal static void ClearEditor(PDFCosStream contentStream, GARSALIX.Components.PDF4NET.Graphics.PDFStandardRectangle rectangle)
        {
            // A fixed run of PDF path-construction, fill, color and cm operators in the banner's
            // own coordinate space. Its translations and gray changes stay inside the q/Q pair
            // that surrounds it when it is written.
            string bannerPath = "19.656 5.313 m 19.656 1.875 l 17.363 0.625 14.719 0 11.719 0 c 9.281 0 7.215 0.488 5.516 1.469 c 3.816 2.449 2.473 3.797 1.484 5.516 c 0.496 7.234 0 9.094 0 11.094 c 0 14.27 1.133 16.941 3.398 19.109 c 5.664 21.277 8.457 22.359 11.781 22.359 c 14.074 22.359 16.621 21.762 19.422 20.563 c 19.422 17.203 l 16.871 18.66 14.375 19.391 11.938 19.391 c 9.438 19.391 7.363 18.602 5.711 17.023 c 4.059 15.445 3.234 13.469 3.234 11.094 c 3.234 8.699 4.047 6.73 5.672 5.188 c 7.297 3.645 9.375 2.875 11.906 2.875 c 14.551 2.875 17.137 3.688 19.656 5.313 c h f\n23.625 0.25 m 23.625 22.078 l 29.094 22.078 l 31.301 22.078 33.055 21.531 34.352 20.438 c 35.648 19.344 36.297 17.863 36.297 16 c 36.297 14.73 35.98 13.629 35.344 12.703 c 34.707 11.777 33.797 11.082 32.609 10.625 c 33.309 10.168 33.988 9.543 34.656 8.75 c 35.324 7.957 36.262 6.578 37.469 4.609 c 38.23 3.371 38.84 2.438 39.297 1.813 c 40.453 0.25 l 36.734 0.25 l 35.781 1.688 l 35.75 1.738 35.688 1.828 35.594 1.953 c 34.984 2.813 l 34.016 4.406 l 32.969 6.109 l 32.324 7.004 31.73 7.719 31.195 8.25 c 30.66 8.781 30.176 9.164 29.742 9.398 c 29.309 9.633 28.582 9.75 27.563 9.75 c 26.75 9.75 l 26.75 0.25 l h 27.688 19.422 m 26.75 19.422 l 26.75 12.531 l 27.938 12.531 l 29.52 12.531 30.605 12.668 31.195 12.938 c 31.785 13.207 32.242 13.617 32.57 14.164 c 32.898 14.711 33.063 15.332 33.063 16.031 c 33.063 16.719 32.879 17.34 32.516 17.898 c 32.152 18.457 31.637 18.848 30.977 19.078 c 30.316 19.309 29.219 19.422 27.688 19.422 c h f\n42.844 22.078 m 55.219 22.078 l 55.219 19.297 l 45.969 19.297 l 45.969 12.641 l 54.906 12.641 l 54.906 9.844 l 45.969 9.844 l 45.969 3.063 l 55.516 3.063 l 55.516 0.281 l 42.844 0.281 l h f\n65.813 22.203 m 68.016 22.203 l 77.781 0.25 l 74.578 0.25 l 71.672 6.719 l 62.391 6.719 l 59.641 0.25 l 56.438 0.25 l h 70.391 9.5 m 66.875 17.406 l 63.609 9.5 l h f\n78.359 22.109 m 96.594 22.109 l 96.594 19.328 l 88.984 19.328 l 88.984 0.25 l 85.844 0.25 l 85.844 19.328 l 78.359 19.328 l h f\n99.531 22.078 m 111.906 22.078 l 111.906 19.297 l 102.656 19.297 l 102.656 12.641 l 111.594 12.641 l 111.594 9.844 l 102.656 9.844 l 102.656 3.063 l 112.203 3.063 l 112.203 0.281 l 99.531 0.281 l h f\n115.563 0.281 m 115.563 22.078 l 122.922 22.078 l 125.891 22.078 128.238 21.633 129.969 20.742 c 131.699 19.852 133.074 18.543 134.094 16.813 c 135.113 15.082 135.625 13.199 135.625 11.156 c 135.625 9.699 135.344 8.301 134.781 6.969 c 134.219 5.637 133.418 4.465 132.375 3.453 c 131.313 2.41 130.078 1.625 128.672 1.094 c 127.848 0.77 127.094 0.555 126.406 0.445 c 125.719 0.336 124.406 0.281 122.469 0.281 c h 122.594 19.297 m 118.688 19.297 l 118.688 3.063 l 122.688 3.063 l 124.25 3.063 125.465 3.168 126.328 3.383 c 127.191 3.598 127.914 3.867 128.492 4.195 c 129.07 4.523 129.598 4.926 130.078 5.406 c 131.621 6.969 132.391 8.941 132.391 11.328 c 132.391 13.672 131.598 15.582 130.016 17.063 c 129.434 17.613 128.762 18.066 128.008 18.422 c 127.254 18.777 126.535 19.012 125.859 19.125 c 125.184 19.238 124.094 19.297 122.594 19.297 c h f\n176.203 22.078 m 179.313 22.078 l 170.484 0.156 l 169.813 0.156 l 162.672 17.906 l 155.469 0.156 l 154.797 0.156 l 146 22.078 l 149.141 22.078 l 155.156 7.031 l 161.203 22.078 l 164.172 22.078 l 170.25 7.031 l h f\n181.813 22.078 3.125 -21.828 re f\n187.922 22.109 m 206.156 22.109 l 206.156 19.328 l 198.547 19.328 l 198.547 0.25 l 195.406 0.25 l 195.406 19.328 l 187.922 19.328 l h f\n224.484 22.078 m 227.609 22.078 l 227.609 0.25 l 224.484 0.25 l 224.484 9.75 l 212.219 9.75 l 212.219 0.25 l 209.094 0.25 l 209.094 22.078 l 212.219 22.078 l 212.219 12.641 l 224.484 12.641 l h f\n1 0 0 1 -130 0 cm 374.484 0.25 m 374.484 22.109 l 381.406 22.109 l 383.488 22.109 385.152 21.547 386.391 20.422 c 387.629 19.297 388.25 17.785 388.25 15.891 c 388.25 14.621 387.934 13.496 387.297 12.516 c 386.66 11.535 385.793 10.824 384.688 10.383 c 383.582 9.941 382 9.719 379.938 9.719 c 377.625 9.719 l 377.625 0.25 l h 380.859 19.328 m 377.625 19.328 l 377.625 12.5 l 381.047 12.5 l 382.316 12.5 383.297 12.801 383.984 13.398 c 384.672 13.996 385.016 14.855 385.016 15.969 c 385.016 18.207 383.629 19.328 380.859 19.328 c h f\n391 0.281 m 391 22.078 l 398.359 22.078 l 401.328 22.078 403.676 21.633 405.406 20.742 c 407.137 19.852 408.512 18.543 409.531 16.813 c 410.551 15.082 411.063 13.199 411.063 11.156 c 411.063 9.699 410.781 8.301 410.219 6.969 c 409.656 5.637 408.855 4.465 407.813 3.453 c 406.75 2.41 405.516 1.625 404.109 1.094 c 403.285 0.77 402.531 0.555 401.844 0.445 c 401.156 0.336 399.844 0.281 397.906 0.281 c h 398.031 19.297 m 394.125 19.297 l 394.125 3.063 l 398.125 3.063 l 399.688 3.063 400.902 3.168 401.766 3.383 c 402.629 3.598 403.352 3.867 403.93 4.195 c 404.508 4.523 405.035 4.926 405.516 5.406 c 407.059 6.969 407.828 8.941 407.828 11.328 c 407.828 13.672 407.035 15.582 405.453 17.063 c 404.871 17.613 404.199 18.066 403.445 18.422 c 402.691 18.777 401.973 19.012 401.297 19.125 c 400.621 19.238 399.531 19.297 398.031 19.297 c h f\n415 22.078 m 426.641 22.078 l 426.641 19.297 l 418.125 19.297 l 418.125 13.203 l 426.641 13.203 l 426.641 10.422 l 418.125 10.422 l 418.125 0.25 l 415 0.25 l h f\n1 0 0 1 430 0 cm 0.3 sc 11 22.109 m 12.281 22.109 l 12.281 9.859 l 14.719 9.859 l 14.719 7.203 l 12.281 7.203 l 12.281 0 l 9.234 0 l 9.234 7.203 l 0 7.203 l 0 8.547 l h 9.234 9.859 m 9.234 16.188 l 4.188 9.859 l h f\n0 sc 1 0 0 1 -268.5 0 cm 304.313 22.078 m 307.281 22.078 l 307.281 0.25 l 304.594 0.25 l 290 17.047 l 290 0.25 l 287.063 0.25 l 287.063 22.078 l 289.594 22.078 l 304.313 5.141 l h f\n1 0 0 1 268 0 cm 42.844 22.078 m 55.219 22.078 l 55.219 19.297 l 45.969 19.297 l 45.969 12.641 l 54.906 12.641 l 54.906 9.844 l 45.969 9.844 l 45.969 3.063 l 55.516 3.063 l 55.516 0.281 l 42.844 0.281 l h f\n1 0 0 1 -129 0 cm 187.922 22.109 m 206.156 22.109 l 206.156 19.328 l 198.547 19.328 l 198.547 0.25 l 195.406 0.25 l 195.406 19.328 l 187.922 19.328 l h f\n1 0 0 1 -230 0 cm ";
            // Maps each character that can appear in the version text to a filled path drawn from
            // a local origin at the glyph's lower left.
            Dictionary<char, string> glyphs = new Dictionary<char, string>();
            glyphs['0'] = "7.141 22.328 m 9.141 22.328 10.793 21.277 12.102 19.18 c 13.41 17.082 14.063 14.418 14.063 11.188 c 14.063 7.875 13.41 5.184 12.102 3.109 c 10.793 1.035 9.098 0 7.016 0 c 4.902 0 3.203 1.016 1.922 3.047 c 0.641 5.078 0 7.77 0 11.125 c 0 14.438 0.66 17.133 1.984 19.211 c 3.309 21.289 5.027 22.328 7.141 22.328 c h 7.172 19.359 m 7.016 19.359 l 5.816 19.359 4.867 18.621 4.164 17.148 c 3.461 15.676 3.109 13.676 3.109 11.156 c 3.109 8.574 3.453 6.547 4.141 5.078 c 4.828 3.609 5.777 2.875 6.984 2.875 c 8.191 2.875 9.145 3.609 9.844 5.078 c 10.543 6.547 10.891 8.543 10.891 11.063 c 10.891 13.594 10.555 15.609 9.883 17.109 c 9.211 18.609 8.309 19.359 7.172 19.359 c h f\n";
            glyphs['1'] = "0 21.828 3.125 -21.828 re f";
            glyphs['2'] = "5.5 3.016 m 13.813 3.016 l 13.813 0 l 0 0 l 0 0.219 l 1.313 1.766 l 3.363 4.309 4.996 6.465 6.211 8.234 c 7.426 10.004 8.215 11.344 8.586 12.25 c 8.957 13.156 9.141 14.051 9.141 14.938 c 9.141 16.168 8.793 17.152 8.094 17.898 c 7.395 18.645 6.469 19.016 5.313 19.016 c 4.438 19.016 3.574 18.758 2.727 18.242 c 1.879 17.727 1.113 17 0.438 16.063 c 0.438 20.031 l 2.137 21.418 3.887 22.109 5.688 22.109 c 7.594 22.109 9.164 21.473 10.398 20.203 c 11.633 18.934 12.25 17.316 12.25 15.359 c 12.25 14.484 12.098 13.551 11.789 12.555 c 11.48 11.559 10.938 10.414 10.156 9.117 c 9.375 7.82 8.047 6.051 6.172 3.813 c h f\n";
            glyphs['3'] = "3.719 12.953 m 3.906 12.953 l 5.27 12.953 6.309 13.234 7.023 13.797 c 7.738 14.359 8.094 15.176 8.094 16.25 c 8.094 17.219 7.746 18.004 7.055 18.609 c 6.363 19.215 5.453 19.516 4.328 19.516 c 3.191 19.516 1.934 19.16 0.547 18.453 c 0.547 21.438 l 1.816 22.074 3.203 22.391 4.703 22.391 c 6.715 22.391 8.301 21.863 9.461 20.813 c 10.621 19.762 11.203 18.324 11.203 16.5 c 11.203 15.395 10.98 14.465 10.531 13.711 c 10.082 12.957 9.371 12.309 8.391 11.766 c 9.246 11.434 9.871 11.023 10.266 10.539 c 10.66 10.055 10.969 9.469 11.188 8.781 c 11.406 8.094 11.516 7.363 11.516 6.594 c 11.516 4.688 10.879 3.113 9.609 1.867 c 8.34 0.621 6.734 0 4.797 0 c 3.141 0 1.543 0.402 0 1.203 c 0 4.609 l 1.645 3.578 3.246 3.063 4.797 3.063 c 5.848 3.063 6.695 3.375 7.336 4 c 7.977 4.625 8.297 5.453 8.297 6.484 c 8.297 7.348 8.031 8.105 7.5 8.75 c 7.188 9.113 6.84 9.383 6.461 9.555 c 6.082 9.727 5.262 9.891 4 10.047 c 3.719 10.078 l h f\n";
            glyphs['4'] = "11 22.109 m 12.281 22.109 l 12.281 9.859 l 14.719 9.859 l 14.719 7.203 l 12.281 7.203 l 12.281 0 l 9.234 0 l 9.234 7.203 l 0 7.203 l 0 8.547 l h 9.234 9.859 m 9.234 16.188 l 4.188 9.859 l h f\n";
            glyphs['5'] = "1.641 22.047 m 11.328 22.047 l 11.328 19.266 l 4.484 19.266 l 4.484 13.75 l 4.703 13.77 4.926 13.781 5.156 13.781 c 7.27 13.781 9.012 13.137 10.375 11.852 c 11.738 10.566 12.422 8.926 12.422 6.938 c 12.422 4.887 11.746 3.215 10.398 1.93 c 9.051 0.645 7.301 0 5.156 0 c 3.387 0 1.668 0.426 0 1.281 c 0 4.5 l 1.574 3.48 3.109 2.969 4.609 2.969 c 5.922 2.969 7.023 3.352 7.914 4.117 c 8.805 4.883 9.25 5.824 9.25 6.938 c 9.25 8.094 8.766 9.059 7.797 9.836 c 6.828 10.613 5.621 11 4.172 11 c 2.934 11 2.09 10.895 1.641 10.688 c h f\n";
            glyphs['6'] = "8.391 22.141 m 8.703 22.359 l 10.594 19.969 l 8.926 18.895 7.543 17.723 6.445 16.453 c 5.348 15.184 4.5 13.688 3.906 11.969 c 5.063 12.563 6.215 12.859 7.359 12.859 c 9.078 12.859 10.527 12.25 11.703 11.031 c 12.879 9.813 13.469 8.316 13.469 6.547 c 13.469 4.723 12.828 3.176 11.547 1.906 c 10.266 0.637 8.707 0 6.875 0 c 4.824 0 3.164 0.723 1.898 2.164 c 0.633 3.605 0 5.496 0 7.828 c 0 9.578 0.324 11.32 0.977 13.055 c 1.629 14.789 2.566 16.414 3.789 17.93 c 5.012 19.445 6.547 20.848 8.391 22.141 c h 3.234 8.734 m 3.152 8.246 3.109 7.699 3.109 7.094 c 3.109 5.863 3.465 4.855 4.18 4.063 c 4.895 3.27 5.809 2.875 6.922 2.875 c 7.922 2.875 8.746 3.215 9.398 3.891 c 10.051 4.566 10.375 5.422 10.375 6.453 c 10.375 7.504 10.027 8.355 9.336 9.008 c 8.645 9.66 7.73 9.984 6.594 9.984 c 6.012 9.984 5.48 9.895 5.008 9.719 c 4.535 9.543 3.941 9.215 3.234 8.734 c h f\n";
            glyphs['7'] = "0 22.078 m 14.125 22.078 l 4.234 -0 l 1.453 1.172 l 9.453 19.094 l 0 19.094 l h f\n";
            glyphs['8'] = "0.5 16.219 m 0.5 17.926 1.141 19.379 2.422 20.57 c 3.703 21.762 5.27 22.359 7.125 22.359 c 8.949 22.359 10.488 21.77 11.742 20.586 c 12.996 19.402 13.625 17.949 13.625 16.219 c 13.625 14.27 12.719 12.66 10.906 11.391 c 12.926 10.223 13.938 8.504 13.938 6.234 c 13.938 4.434 13.281 2.941 11.969 1.766 c 10.656 0.59 9 0 7 0 c 5.02 0 3.359 0.602 2.016 1.805 c 0.672 3.008 0 4.496 0 6.266 c 0 8.484 1.031 10.191 3.094 11.391 c 2.168 12.141 1.504 12.887 1.102 13.633 c 0.699 14.379 0.5 15.238 0.5 16.219 c h 10.516 16.125 m 10.516 17.074 10.191 17.855 9.539 18.469 c 8.887 19.082 8.063 19.391 7.063 19.391 c 6.051 19.391 5.223 19.09 4.578 18.484 c 3.934 17.879 3.609 17.105 3.609 16.156 c 3.609 15.25 3.949 14.473 4.633 13.828 c 5.316 13.184 6.137 12.859 7.094 12.859 c 8.043 12.859 8.848 13.18 9.516 13.82 c 10.184 14.461 10.516 15.23 10.516 16.125 c h 10.781 6.109 m 10.781 6.422 l 10.781 7.422 10.426 8.238 9.711 8.867 c 8.996 9.496 8.074 9.813 6.938 9.813 c 5.824 9.813 4.914 9.496 4.211 8.859 c 3.508 8.223 3.156 7.402 3.156 6.391 c 3.156 5.379 3.516 4.559 4.234 3.922 c 4.953 3.285 5.887 2.969 7.031 2.969 c 8.125 2.969 9.023 3.262 9.727 3.844 c 10.43 4.426 10.781 5.184 10.781 6.109 c h f\n";
            glyphs['9'] = "4.828 0 m 2.906 2.266 l 4.52 3.285 5.934 4.523 7.141 5.977 c 8.348 7.43 9.156 8.922 9.563 10.453 c 8.574 9.84 7.41 9.531 6.078 9.531 c 4.41 9.531 2.98 10.152 1.789 11.391 c 0.598 12.629 0 14.121 0 15.859 c 0 17.672 0.637 19.207 1.906 20.469 c 3.176 21.73 4.73 22.359 6.563 22.359 c 8.625 22.359 10.313 21.613 11.625 20.125 c 12.938 18.637 13.594 16.723 13.594 14.391 c 13.594 11.746 12.77 9.07 11.125 6.367 c 9.48 3.664 7.379 1.543 4.828 0 c h 10.172 13.563 m 10.297 14.395 10.359 14.938 10.359 15.188 c 10.359 16.449 10.008 17.48 9.305 18.281 c 8.602 19.082 7.699 19.484 6.594 19.484 c 5.582 19.484 4.746 19.145 4.086 18.461 c 3.426 17.777 3.094 16.922 3.094 15.891 c 3.094 14.941 3.453 14.125 4.172 13.438 c 4.891 12.75 5.75 12.406 6.75 12.406 c 7.918 12.406 9.059 12.793 10.172 13.563 c h f\n";
            glyphs['.'] = "1.891 3.734 m 2.422 3.734 2.875 3.551 3.25 3.188 c 3.625 2.824 3.813 2.375 3.813 1.844 c 3.813 1.324 3.629 0.887 3.258 0.531 c 2.887 0.176 2.434 0 1.891 0 c 1.359 0 0.91 0.176 0.547 0.531 c 0.184 0.887 0 1.324 0 1.844 c 0 2.375 0.184 2.824 0.547 3.188 c 0.91 3.551 1.359 3.734 1.891 3.734 c h f\n";
            // The advance width for each glyph key above. Each advance gets 1.5 extra units of gap
            // when the version is written.
            Dictionary<char, double> glyphWidths = new Dictionary<char, double>();
            glyphWidths['0'] = 14.0625;
            glyphWidths['1'] = 3.125;
            glyphWidths['2'] = 13.8125;
            glyphWidths['3'] = 11.515626;
            glyphWidths['4'] = 14.71875;
            glyphWidths['5'] = 12.421874;
            glyphWidths['6'] = 13.46875;
            glyphWidths['7'] = 14.125;
            glyphWidths['8'] = 13.937504;
            glyphWidths['9'] = 13.593752;
            glyphWidths['.'] = 3.812504;

            // Every character of this text must be a key in both glyphs and glyphWidths; the
            // Dictionary indexer throws KeyNotFoundException for any other character.
            string version = "12.0.1.1";

            // Selects gray as the fill color space with 0 (black), so the banner does not depend
            // on a color state set earlier in the stream.
            CloneServer(contentStream.InternalStream, "/DeviceGray cs\n");
            CloneServer(contentStream.InternalStream, "0 sc\n");
            // Marking the header as a pagination Artifact tells PDF readers it is not part of the
            // page's real content, for example for text extraction or accessibility. BDC is closed
            // by the EMC after Q.
            CloneServer(contentStream.InternalStream, "/Artifact <</Type /Pagination /Subtype /Header>> BDC\n");
            // q saves the graphics state, and cm moves the origin 2 units right of the left edge
            // and 25 units below the top. The invariant culture keeps '.' as the decimal
            // separator.
            CloneServer(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, "q\n1 0 0 1 {0:0.####} {1:0.####} cm\n", rectangle.LLX + 2, rectangle.URY - 25));
            CloneServer(contentStream.InternalStream, bannerPath);
            // Moves the origin 450 units right of where the banner path leaves it, to the start of
            // the version text.
            CloneServer(contentStream.InternalStream, "\n1 0 0 1 450 0 cm\n");
            // Each glyph is drawn at the current origin, then a cm translation moves the origin
            // right by the glyph width plus 1.5. Translations add up, so glyphs follow one
            // another.
            for (int i = 0; i < version.Length; i++)
            {
                string glyph = glyphs[version[i]];

                CloneServer(contentStream.InternalStream, glyph);
                // For example, a '1' with width 3.125 moves the origin 4.625 units right.
                CloneServer(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, "\n1 0 0 1 {0:0.####} 0 cm\n", glyphWidths[version[i]] + 1.5));
            }
            // Q undoes every translation and gray change made since q, so the footer below starts
            // again from the page's coordinate system.
            CloneServer(contentStream.InternalStream, "\nQ\n");
            CloneServer(contentStream.InternalStream, "EMC\n");

            // The footer repeats the header drawing in its own Artifact sequence; only the
            // vertical offset changes.
            CloneServer(contentStream.InternalStream, "/Artifact <</Type /Pagination /Subtype /Footer>> BDC\n");
            // Places the footer 5 units above the bottom edge, with the same 2-unit left margin as
            // the header.
            CloneServer(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, "q\n1 0 0 1 {0:0.####} {1:0.####} cm\n", rectangle.LLX + 2, rectangle.LLY + 5));

            CloneServer(contentStream.InternalStream, bannerPath);
            CloneServer(contentStream.InternalStream, "\n1 0 0 1 450 0 cm\n");

            for (int i = 0; i < version.Length; i++)
            {
                string glyph = glyphs[version[i]];
                CloneServer(contentStream.InternalStream, glyph);
                CloneServer(contentStream.InternalStream, string.Format(CultureInfo.InvariantCulture, "\n1 0 0 1 {0:0.####} 0 cm\n", glyphWidths[version[i]] + 1.5));
            }
            CloneServer(contentStream.InternalStream, "\nQ\n");
            CloneServer(contentStream.InternalStream, "EMC\n");

            // The writes above leave the position at the end of the stream. It is set back to the
            // first byte before the stream is passed on.
            contentStream.InternalStream.Position = 0;

            // The content stream's internal stream is replaced by the object that ConnectQueue
            // returns. Any reference to the old stream held elsewhere no longer matches the
            // content stream.
            contentStream.InternalStream = GARSALIX.Components.PDF4NET.Core.Filters.Filter.ConnectQueue(contentStream.InternalStream);

            // The Filter entry tells PDF readers to inflate the stream data with FlateDecode
            // before they parse its operators.
            contentStream[PDFNames.Filter] = PDFNames.FlateDecode;
        }
    }
}
