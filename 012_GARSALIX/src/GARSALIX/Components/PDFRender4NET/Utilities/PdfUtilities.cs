/*
 * Provides static helpers for reading and writing PDF data: checking whether text fits in single
 * bytes, reading little-endian integers, formatting dates in PDF and XMP style with the local UTC
 * offset and parsing PDF dates back, hex encoding, encoding and decoding text strings by byte
 * order mark, unescaping literal and hex string tokens, and parsing numeric tokens.
 * EncodeTextString picks its encoding through RequiresUnicode, DecodeStringLiteral filters hex
 * digits through IsHexDigit, and ToHexStringLiteral wraps ToHexString. Every helper is static and
 * no state is shared, so calls can come in any order.
 */
using System;
using System.Text;
using System.Globalization;

namespace GARSALIX.Components.PDFRender4NET.Utilities {
    internal class PdfUtilities {
        public PdfUtilities() {
        }

        /// <summary>
        /// Returns true at the first character above 255, meaning it cannot be one byte; null and
        /// empty give false. For example "é" (233) gives false and "€" (8364) gives true.
        /// </summary>
        internal static bool RequiresUnicode(string value) {
            if (value == null) {
                return false;
            }

            for (int index = 0; index < value.Length; ++index) {
                if (value[index] > 255) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Accepts only the ASCII codes of '0'-'9', 'A'-'F' and 'a'-'f'; whitespace and delimiters
        /// give false.
        /// </summary>
        internal static bool IsHexDigit(byte value) {
            return value == 48 || value == 49 || value == 50 ||
                   value == 51 || value == 52 || value == 53 ||
                   value == 54 || value == 55 || value == 56 ||
                   value == 57 || value == 65 || value == 66 ||
                   value == 67 || value == 68 || value == 69 ||
                   value == 70 || value == 97 || value == 98 ||
                   value == 99 || value == 100 || value == 101 ||
                   value == 102;
        }

        /// <summary>
        /// Reads two bytes little-endian and casts to short, so values from 0x8000 up come back
        /// negative: {0xFE, 0xFF} gives 0xFFFE, returned as -2. offset + 1 must lie inside the
        /// array.
        /// </summary>
        internal static int ReadInt16(byte[] data, int offset) {
            return (short)((uint)data[offset] + (uint)data[offset + 1] * 256U);
        }

        /// <summary>
        /// Reads four bytes little-endian; the unsigned sum is cast to int, so a set top bit gives
        /// a negative result. {0x01, 0, 0, 0} gives 1.
        /// </summary>
        internal static int ReadInt32(byte[] data, int offset) {
            return (int)((uint)data[offset] + (uint)data[offset + 1] * 256U + (uint)data[offset + 2] * 65536U + (uint)data[offset + 3] * 16777216U);
        }

        /// <summary>
        /// DateTime.MinValue stands for "no date" and is replaced by the current local time. The
        /// offset is the current zone's offset for that moment, so daylight saving is reflected.
        /// </summary>
        internal static string FormatXmpDate(DateTime value) {
            if (value == DateTime.MinValue) {
                value = DateTime.Now;
            }

            string str = value.ToString("yyyy-MM-ddTHH:mm:ss");
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(value);
            // For a negative offset both Hours and Minutes are negative, so the sign is taken from
            // Ticks and the parts are made absolute: minus 3h30m becomes "-03:30".
            string index = utcOffset.Ticks < 0L ? "-" : "+";
            int num1 = utcOffset.Hours < 0 ? -utcOffset.Hours : utcOffset.Hours;
            int num2 = utcOffset.Minutes < 0 ? -utcOffset.Minutes : utcOffset.Minutes;
            string[] strArray = new string[5] {
          str,
          index,
          num1.ToString("00", (IFormatProvider) CultureInfo.InvariantCulture),
          ":",
          num2.ToString("00", (IFormatProvider) CultureInfo.InvariantCulture)
        };
            str = string.Concat(strArray);
            return str;
        }

        /// <summary>
        /// Same MinValue rule and offset handling as FormatXmpDate, but produces the compact "D:"
        /// form with the offset as HH'mm'. For example, +1h gives a suffix of "+01'00'".
        /// </summary>
        internal static string FormatPdfDate(DateTime value) {
            if (value == DateTime.MinValue) {
                value = DateTime.Now;
            }

            string str = "D:" + value.ToString("yyyyMMddHHmmss");
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(value);
            string index = utcOffset.Ticks < 0L ? "-" : "+";
            int num1 = utcOffset.Hours < 0 ? -utcOffset.Hours : utcOffset.Hours;
            int num2 = utcOffset.Minutes < 0 ? -utcOffset.Minutes : utcOffset.Minutes;
            string[] strArray = new string[6] {
          str,
          index,
          num1.ToString("00", (IFormatProvider) CultureInfo.InvariantCulture),
          "'",
          num2.ToString("00", (IFormatProvider) CultureInfo.InvariantCulture),
          "'"
        };
            str = string.Concat(strArray);
            return str;
        }

        /// <summary>
        /// Null or empty input returns DateTime.MinValue. The date part must be exactly fourteen
        /// digits for ParseExact. If ParseExact throws, MinValue is returned. If the offset parse
        /// throws after that, the unadjusted parsed value is returned.
        /// </summary>
        internal static DateTime ParsePdfDate(string value) {
            DateTime dateTime = DateTime.MinValue;
            if (!(value != "" && value != null)) {
                return dateTime;
            }

            if (value.StartsWith("D:")) {
                value = value.Substring(2);
            }

            // The date digits contain no '+', '-' or 'Z', so the first match marks the start of
            // the offset suffix.
            int length = value.IndexOfAny(new char[3] { '+', '-', 'Z' });
            string str = "";
            if (length != -1) {
                str = value.Substring(length);
                value = value.Substring(0, length);
            }

            int num = 1;
            // A 'Z' suffix or no suffix is treated as offset zero. Otherwise the sign is removed
            // and apostrophes are stripped, so "+05'30'" becomes "0530" with num = 1.
            if (str.Length > 0 && !str.StartsWith("Z")) {
                if (str.StartsWith("-")) {
                    num = -1;
                }

                str = str.Substring(1);
                str = str.Replace("'", "");
            }
            else {
                str = "0000";
            }

            try {
                dateTime = DateTime.ParseExact(value, "yyyyMMddHHmmss", (IFormatProvider) null);
                // Subtracting the signed offset converts to UTC. For example, 12:00:00 with
                // "+02'00'" becomes 10:00 UTC. ParseExact yields an Unspecified kind, which
                // ToLocalTime treats as UTC before converting to local time.
                int hours = num * int.Parse(str.Substring(0, 2));
                int minutes = num * int.Parse(str.Substring(2, 2));
                dateTime = dateTime.AddHours((double) -hours);
                dateTime = dateTime.AddMinutes((double) -minutes);
                dateTime = dateTime.ToLocalTime();
            }
            catch {
            }

            return dateTime;
        }

        /// <summary>
        /// Formats the whole array. Null data throws on data.Length.
        /// </summary>
        internal static string ToHexString(byte[] data) {
            return ToHexString(data, 0, data.Length);
        }

        /// <summary>
        /// Covers bytes from start up to end, excluding end. Each byte is written as two uppercase
        /// hex digits, so {0x0A, 0xFF} gives "0AFF", and start == end gives "".
        /// </summary>
        internal static string ToHexString(byte[] data, int start, int end) {
            StringBuilder stringBuilder = new StringBuilder();
            for (int index = start; index < end; ++index) {
                stringBuilder.AppendFormat("{0:X02}", (object) data[index]);
            }

            return stringBuilder.ToString();
        }

        internal static string ToHexStringLiteral(byte[] data) {
            return ToHexStringLiteral(data, 0, data.Length);
        }

        /// <summary>
        /// Encloses the hex digits in angle brackets, giving "&lt;0AFF&gt;" for the example above.
        /// </summary>
        internal static string ToHexStringLiteral(byte[] data, int start, int end) {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.AppendFormat("<{0}>", (object) ToHexString(data, start, end));
            return stringBuilder.ToString();
        }

        /// <summary>
        /// A leading FE FF means big-endian UTF-16 and FF FE means little-endian; the two mark
        /// bytes are left out of the result. Any other data, including one-byte arrays, is decoded
        /// as windows-1252. Null gives "".
        /// </summary>
        internal static string DecodeTextString(byte[] data) {
            if (data != null) {
                if (data.Length >= 2) {
                    if (data[0] == 254 && data[1] == 255) {
                        return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
                    }

                    if (data[0] == 255 && data[1] == 254) {
                        return Encoding.Unicode.GetString(data, 2, data.Length - 2);
                    }

                    return Encoding.GetEncoding("windows-1252").GetString(data);
                }
                return Encoding.GetEncoding("windows-1252").GetString(data);
            }
            return "";
        }

        /// <summary>
        /// Null input returns null. Text with any character above 255 gets the FE FF mark followed
        /// by big-endian UTF-16 at two bytes per char, which is why the buffer is value.Length * 2
        /// + 2. Otherwise each char becomes one windows-1252 byte. DecodeTextString reverses either
        /// form.
        /// </summary>
        internal static byte[] EncodeTextString(string value) {
            byte[] bytes = null;
            if (value != null) {
                if (RequiresUnicode(value)) {
                    bytes = new byte[value.Length * 2 + 2];
                    bytes[0] = (byte) 254;
                    bytes[1] = byte.MaxValue;
                    Encoding.BigEndianUnicode.GetBytes(value, 0, value.Length, bytes, 2);
                }
                else {
                    bytes = new byte[value.Length];
                    Encoding encoding = Encoding.GetEncoding("windows-1252");
                    encoding.GetBytes(value, 0, value.Length, bytes, 0);
                }
            }

            return bytes;
        }

        /// <summary>
        /// The literal must include its delimiters. A first byte of '&lt;' selects hex decoding;
        /// any other first byte is taken as the opening '(' and skipped. An empty array throws at
        /// literal[0].
        /// </summary>
        internal static byte[] DecodeStringLiteral(byte[] literal) {
            byte[] bytes = null;
            if (literal[0] == 60) {
                // Only hex digit bytes are kept, so whitespace and the brackets drop out. An odd
                // count is padded with '0': "<ABC>" decodes to {0xAB, 0xC0}.
                byte[] array = new byte[literal.Length];
                int index1 = 0;
                for (int index2 = 0; index2 < literal.Length; ++index2) {
                    if (IsHexDigit(literal[index2])) {
                        array[index1] = literal[index2];
                        ++index1;
                    }
                }

                if (index1 % 2 == 1) {
                    array[index1] = (byte) 48;
                    ++index1;
                }

                bytes = new byte[index1 / 2];
                byte num1 = 0;
                byte num2 = 0;
                for (int index2 = 0; index2 < index1 / 2; ++index2) {
                    // Each stored byte is parsed as one hex nibble, high nibble first.
                    num1 = byte.Parse(((char) array[2 * index2]).ToString(), NumberStyles.AllowHexSpecifier);
                    num2 = byte.Parse(((char) array[2 * index2 + 1]).ToString(), NumberStyles.AllowHexSpecifier);
                    bytes[index2] = (byte) ((uint) num1 * 16U + (uint) num2);
                }
            }
            else {
                // Output never exceeds input length, so the buffer is sized to the literal. num
                // tracks parenthesis depth and starts at 1 for the opening '('.
                byte[] array = new byte[literal.Length];
                int index1 = 1;
                int index2 = 0;
                int num = 1;
                while (index1 < literal.Length) {
                    if (literal[index1] == 92) {
                        if (index1 + 1 < literal.Length) {
                            // The escapes \( \) and \\ produce the escaped character itself.
                            if (literal[index1 + 1] == 40 || literal[index1 + 1] == 41 || literal[index1 + 1] == 92) {
                                ++index1;
                                array[index2] = literal[index1];
                            }
                            else if (char.IsDigit((char) literal[index1 + 1])) {
                                // Counts up to three octal digits, with at most two after the
                                // first; num1 is that count, from 1 to 3.
                                int index3 = index1 + 2;
                                for (; index3 < literal.Length && char.IsDigit((char) literal[index3]) &&
                                       (literal[index3] >= 48 && literal[index3] <= 55 &&
                                        index3 - (index1 + 2) < 2); ++index3) {
                                }

                                int num1 = index3 - (index1 + 2) + 1;
                                byte num2 = 0;
                                // Sums the digits from last to first with rising powers of 8. For
                                // "\101", num1 = 3 gives 1*1 + 0*8 + 1*64 = 65.
                                for (int index4 = num1; index4 > 0; --index4) {
                                    num2 += (byte) (((int) literal[index1 + index4] - 48) *
                                                    (byte) Math.Pow(8.0, (double) (num1 - index4)));
                                }

                                // Steps to the last digit; the shared increment at the end of the
                                // loop then moves past it.
                                index1 += num1;
                                array[index2] = num2;
                            }
                            else if (literal[index1 + 1] == 13 || literal[index1 + 1] == 10) {
                                if (literal[index1 + 1] == 13 && index1 + 2 <= literal.Length - 1 &&
                                    (int) literal[index1 + 2] == 10) {
                                    ++index1;
                                }

                                ++index1;
                                --index2;
                            }
                            else if (literal[index1 + 1] == 110 || literal[index1 + 1] == 114) {
                                // \n and \r become LF (10) and CR (13).
                                array[index2] = literal[index1 + 1] == 110 ? (byte) 10 : (byte) 13;
                                ++index1;
                            }
                            else {
                                switch ((char) literal[index1 + 1]) {
                                case 'b':
                                    ++index1;
                                    array[index2] = (byte) 8;
                                    break;
                                case 'f':
                                    ++index1;
                                    array[index2] = (byte) 12;
                                    break;
                                case 't':
                                    ++index1;
                                    array[index2] = (byte) 9;
                                    break;
                                // For an unknown escape the backslash is dropped and its slot
                                // cancelled. index1 is not advanced, so the next character is
                                // copied as ordinary text.
                                default:
                                    --index2;
                                    break;
                                }
                            }
                        }
                    }
                    else if (literal[index1] == 40) {
                        ++num;
                        array[index2] = literal[index1];
                    }
                    else if (literal[index1] == 41) {
                        --num;
                        // The ')' that brings depth to zero closes the string and is not written.
                        // Any bytes after it are ignored.
                        if (num == 0) {
                            break;
                        }

                        array[index2] = literal[index1];
                    }
                    else {
                        array[index2] = literal[index1];
                    }

                    ++index1;
                    ++index2;
                }

                // Trims the buffer to the index2 bytes actually written.
                bytes = new byte[index2];
                Array.Copy((Array) array, 0, (Array) bytes, 0, bytes.Length);
            }

            return bytes;
        }

        /// <summary>
        /// Parses while discarding the invalid-character flag.
        /// </summary>
        internal static double ParseNumber(byte[] token) {
            bool found = false;
            return ParseNumber(token, out found);
        }

        internal static double ParseNumber(byte[] token, out bool hasInvalidCharacters) {
            double num1 = 0.0;
            double num2 = 1.0;
            hasInvalidCharacters = false;
            // Scans right to left, with num2 as the place value of the next digit. A '.' divides
            // the sum so far into a fraction and resets the place. For "12.5", '5' gives 5, '.'
            // gives 0.5, then '2' gives 2.5 and '1' gives 12.5.
            for (int index = token.Length - 1; index >= 0; --index) {
                switch (token[index]) {
                case 10:
                case 13:
                case 32:
                    continue;
                // A '-' negates whatever has been summed so far, so "-3" gives -3.
                case 45:
                    num1 = -num1;
                    continue;
                case 46:
                    num1 = num1 / num2;
                    num2 = 1.0;
                    continue;
                default:
                    if (token[index] >= 48 && token[index] <= 57) {
                        num1 += ((int) token[index] - 48) * num2;
                        num2 *= 10.0;
                        continue;
                    }

                    // Bytes other than digits, '.', '-', space, CR and LF set the flag but are
                    // otherwise skipped.
                    hasInvalidCharacters = true;

                    continue;
                }
            }

            // The result is narrowed to float precision before being returned as double. An empty
            // token gives 0.
            return (float) num1;
        }
    }
}
