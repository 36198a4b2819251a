/*
 * Converts between PDF byte-level syntax and .NET values: text-string encoding and decoding with
 * byte order marks, hex and literal string token parsing, ASCII number parsing, little-endian
 * integer reads, page label numerals, and PDF and ISO-style date strings. The methods are static
 * and keep no state. The encoder relies on the wide-character test, the string-token parser relies
 * on the hex digit test, and the hex formatters build on one another.
 */
using System;
using System.Globalization;
using System.Text;

namespace GARSALIX.Components.PDF4NET
{
    internal class pdf4net_symbol03
    {
        internal pdf4net_symbol03()
        {
        }

        /// <summary>
        /// Reports whether any character lies above 0xFF and so cannot be stored one byte per
        /// character; null and empty strings give false.
        /// </summary>
        internal static bool pdf4net_symbol00(string text)
        {
            // check whether the string is Unicode
            if (text == null)
            {
                return false;
            }
            for (int i = 0; i < text.Length; i++)
            {
                if (text[i] > 0xff)
                {
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Accepts only the ASCII hex digits 0-9, A-F and a-f; whitespace and angle brackets are
        /// rejected, which lets the hex-string parser skip them.
        /// </summary>
        internal static bool pdf4net_symbol00(byte value)
        {
            return (value == 0x30 || // 0
                    value == 0x31 || // 1
                    value == 0x32 || // 2
                    value == 0x33 || // 3
                    value == 0x34 || // 4
                    value == 0x35 || // 5
                    value == 0x36 || // 6
                    value == 0x37 || // 7
                    value == 0x38 || // 8
                    value == 0x39 || // 9
                    value == 0x41 || // A
                    value == 0x42 || // B
                    value == 0x43 || // C
                    value == 0x44 || // D
                    value == 0x45 || // E
                    value == 0x46 || // F
                    value == 0x61 || // a
                    value == 0x62 || // b
                    value == 0x63 || // c
                    value == 0x64 || // d
                    value == 0x65 || // e
                    value == 0x66 /* f */);
        }

        /// <summary>
        /// Arabic and both letter styles fall back to plain decimal digits; every other style
        /// produces Roman numerals built from the largest value down.
        /// </summary>
        internal static string pdf4net_symbol00(int number, PDFNumberingStyle style)
        {
            if (style == PDFNumberingStyle.Arabic ||
                style == PDFNumberingStyle.UpperCaseLetter ||
                style == PDFNumberingStyle.LowerCaseLetter)
            {
                return (number.ToString(CultureInfo.InvariantCulture));
            }
            // Each count is how many times that value fits into what is left, so 1994 splits into
            // 1 thousand, 1 five hundred, 4 hundreds, 1 fifty, 4 tens, 0 fives and a remainder of
            // 4.
            int thousands, hundreds, tens, remainder, fiveHundreds, fifties, fives;
            string result = "";
            remainder = number;
            thousands = remainder / 1000;
            remainder -= thousands * 1000;
            fiveHundreds = remainder / 500;
            remainder -= fiveHundreds * 500;
            hundreds = remainder / 100;
            remainder -= hundreds * 100;
            fifties = remainder / 50;
            remainder -= fifties * 50;
            tens = remainder / 10;
            remainder -= tens * 10;
            fives = remainder / 5;
            remainder -= fives * 5;
            result = result.PadRight(thousands, 'M');
            // Four of a unit become a subtractive pair: with a five hundred present it is CM, else
            // CD, and the same rule gives XC or XL for tens and IX or IV for ones, so 1994 yields
            // MCMXCIV. Zero yields an empty string.
            if (hundreds == 4)
            {
                if (fiveHundreds == 1)
                    result += "CM";
                else
                    result += "CD";
            }
            else
            {
                result = result.PadRight(result.Length + fiveHundreds, 'D');
                result = result.PadRight(result.Length + hundreds, 'C');
            }
            if (tens == 4)
            {
                if (fifties == 1)
                    result += "XC";
                else
                    result += "XL";
            }
            else
            {
                result = result.PadRight(result.Length + fifties, 'L');
                result = result.PadRight(result.Length + tens, 'X');
            }
            if (remainder == 4)
            {
                if (fives == 1)
                    result += "IX";
                else
                    result += "IV";
            }
            else
            {
                result = result.PadRight(result.Length + fives, 'V');
                result = result.PadRight(result.Length + remainder, 'I');
            }
            if (style == PDFNumberingStyle.LowerCaseRoman)
            {
                result = result.ToLowerInvariant();
            }
            return (result);
        }

        /// <summary>
        /// Parses an ASCII decimal number by walking the bytes from the end, each digit adding its
        /// value times a place factor that grows by ten. A dot divides what was gathered by the
        /// current factor, turning those digits into the fraction, and a minus negates the total.
        /// For -12.5 the value goes 5, 0.5, 2.5, 12.5, -12.5. Whitespace and other bytes are
        /// skipped, and an empty array yields 0.
        /// </summary>
        internal static double pdf4net_symbol00(byte[] data)
        {
            double value = 0;
            double factor = 1.0;
            for (int i = data.Length - 1; i >= 0; i--)
            {
                switch (data[i])
                {
                    case (0x0a): continue;// newline
                    case (0x0d): continue;// carriage return
                    case (0x20): continue;// space
                    case (0x2e):
                        // dot
                        value /= factor;
                        factor = 1.0;
                        continue;
                    case (0x2d):
                        // minus
                        value = -value;
                        continue;
                    case 0x30:  // 0
                    case 0x31:  // 1
                    case 0x32:  // 2
                    case 0x33:  // 3
                    case 0x34:  // 4
                    case 0x35:  // 5
                    case 0x36:  // 6
                    case 0x37:  // 7
                    case 0x38:  // 8
                    case 0x39:  // 9
                        value += ((data[i] - 0x30) * factor);
                        factor *= 10.0;
                        continue;
                }
            }
            return (value);
        }
        /// <summary>
        /// Reads two bytes low byte first and casts through short, so FF FF gives -1 rather than
        /// 65535.
        /// </summary>
        internal static int pdf4net_symbol00(byte[] data, int offset)
        {
            return (short)(data[offset + 0] + (data[offset + 1] * 0x100));
        }

        /// <summary>
        /// Reads four bytes low byte first, so 01 00 00 00 gives 1.
        /// </summary>
        internal static int pdf4net_symbol01(byte[] data, int offset)
        {
            return (data[offset + 0] + (data[offset + 1] * 0x100) + (data[offset + 2] * 0x10000) + (data[offset + 3] * 0x1000000));
        }
        /// <summary>
        /// Formats the date as yyyy-MM-ddTHH:mm:ss followed by the local UTC offset as +hh:mm;
        /// DateTime.MinValue stands for the current time.
        /// </summary>
        internal static string pdf4net_symbol00(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                date = DateTime.Now;
            }
            string result = date.ToString("yyyy-MM-ddTHH:mm:ss", CultureInfo.InvariantCulture);
            // The offset is the local time zone's offset at that date, so daylight saving time is
            // taken into account.
            TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(date);
            // The sign comes from the whole offset's ticks because an offset of minus thirty
            // minutes has Hours 0; taking the absolute parts then gives -00:30.
            string sign = (offset.Ticks < 0) ? "-" : "+";
            int hours = (offset.Hours < 0) ? -offset.Hours : offset.Hours;
            int minutes = (offset.Minutes < 0) ? -offset.Minutes : offset.Minutes;
            result = result + sign + hours.ToString("00", CultureInfo.InvariantCulture) + ":" + minutes.ToString("00", CultureInfo.InvariantCulture);
            return (result);
        }

        internal static string pdf4net_symbol01(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                date = DateTime.Now;
            }
            // PDF date form D:YYYYMMDDHHmmSS followed by an offset in the form +HH'mm'. The date
            // part here is formatted with the invariant culture.
            string result = "D:" + date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            TimeSpan offset = TimeZone.CurrentTimeZone.GetUtcOffset(date);
            string sign = (offset.Ticks < 0) ? "-" : "+";
            int hours = (offset.Hours < 0) ? -offset.Hours : offset.Hours;
            int minutes = (offset.Minutes < 0) ? -offset.Minutes : offset.Minutes;
            // An offset of two hours ahead of UTC gives +02'00' after the date digits.
            result = result + sign + hours.ToString("00", CultureInfo.InvariantCulture) + "'" + minutes.ToString("00", CultureInfo.InvariantCulture) + "'";
            return (result);
        }

        /// <summary>
        /// Parses a PDF date back into local time and returns DateTime.MinValue for null, empty or
        /// unparsable input. The optional D: prefix is dropped and the text is split at the first
        /// +, - or Z; the part before must be exactly fourteen digits.
        /// </summary>
        internal static DateTime evt(string text)
        {
            DateTime result = DateTime.MinValue;
            if ((text != "") && (text != null))
            {
                if (text.StartsWith("D:"))
                {
                    text = text.Substring(2);
                }
                int zoneIndex = text.IndexOfAny(new char[] { '+', '-', 'Z' });
                string zone = "";

                if (zoneIndex != -1)
                {
                    zone = text.Substring(zoneIndex);
                    text = text.Substring(0, zoneIndex);
                }

                int sign = 1;
                // A zone such as +05'30' becomes 0530 with sign 1, while Z or a missing zone
                // counts as UTC with 0000.
                if ((zone.Length > 0) && !zone.StartsWith("Z"))
                {
                    if (zone.StartsWith("-"))
                    {
                        sign = -1;
                    }
                    zone = zone.Substring(1);
                    zone = zone.Replace("'", "");
                }
                else
                {
                    zone = "0000";
                }

                try
                {
                    // ParseExact returns an unspecified-kind time, which ToLocalTime treats as
                    // UTC, so the zone offset is subtracted first to turn the written time into
                    // UTC. With +05'30' the time moves back 5 hours 30 minutes. If only the zone
                    // digits fail to parse, result keeps the unadjusted parsed time.
                    result = DateTime.ParseExact(text, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);

                    int hours = sign * int.Parse(zone.Substring(0, 2));

                    int minutes = sign * int.Parse(zone.Substring(2, 2));

                    result = result.AddHours(-hours);
                    result = result.AddMinutes(-minutes);
                    result = result.ToLocalTime();
                }
                catch
                {
                }
            }

            return (result);
        }

        internal static string evv(byte[] data)
        {
            return pdf4net_symbol00(data, 0, data.Length);
        }
        /// <summary>
        /// Writes each byte in the range from start up to but not including end as two uppercase
        /// hex digits, so bytes 0A FF give 0AFF.
        /// </summary>
        internal static string pdf4net_symbol00(byte[] data, int start, int end)
        {
            StringBuilder builder = new StringBuilder();
            for (int i = start; i < end; i++)
            {
                builder.AppendFormat(CultureInfo.InvariantCulture, "{0:X02}", data[i]);
            }
            return builder.ToString();
        }
        internal static string pdf4net_symbol01(byte[] data)
        {
            return pdf4net_symbol01(data, 0, data.Length);
        }
        /// <summary>
        /// Wraps those hex digits in angle brackets, giving a PDF hex string token such as
        /// &lt;0AFF&gt;.
        /// </summary>
        internal static string pdf4net_symbol01(byte[] data, int start, int end)
        {
            StringBuilder builder = new StringBuilder();
            builder.AppendFormat(CultureInfo.InvariantCulture, "<{0}>", pdf4net_symbol00(data, start, end));
            return builder.ToString();
        }

        /// <summary>
        /// Decodes a PDF text string. A leading FE FF marks big-endian UTF-16 and FF FE
        /// little-endian UTF-16, and in each case the mark is stripped. Anything else, including
        /// data shorter than two bytes, is read as Windows-1252, and null gives an empty string.
        /// </summary>
        internal static string pdf4net_symbol02(byte[] data)
        {
            if (data != null)
            {
                if (data.Length >= 2)
                {
                    if ((data[0] == (byte)0xfe) && (data[1] == (byte)0xff))
                    {
                        return Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
                    }
                    else
                    {
                        if ((data[0] == (byte)0xff) && (data[1] == (byte)0xfe))
                        {
                            return Encoding.Unicode.GetString(data, 2, data.Length - 2);
                        }
                        else
                        {
                            return Encoding.GetEncoding("windows-1252").GetString(data, 0, data.Length);
                        }
                    }
                }
                else
                {
                    return Encoding.GetEncoding("windows-1252").GetString(data, 0, data.Length);
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Text with any character above 0xFF is written as big-endian UTF-16 after an FE FF mark,
        /// two bytes per character; otherwise it is written as one Windows-1252 byte per character.
        /// Null yields null.
        /// </summary>
        internal static byte[] evu(string text)
        {
            byte[] bytes = null;
            if (text != null)
            {
                if (pdf4net_symbol00(text))
                {
                    bytes = new byte[(text.Length * 2) + 2];
                    bytes[0] = 0xfe;
                    bytes[1] = 0xff;
                    Encoding.BigEndianUnicode.GetBytes(text, 0, text.Length, bytes, 2);
                }
                else
                {
                    bytes = new byte[text.Length];
                    Encoding encoding = Encoding.GetEncoding("windows-1252");
                    encoding.GetBytes(text, 0, text.Length, bytes, 0);
                }
            }
            return bytes;

        }

        /// <summary>
        /// Keeps only the low eight bits of each character, so characters above 0xFF lose their
        /// high byte; no code page is applied.
        /// </summary>
        internal static byte[] pdf4net_symbol01(string text)
        {
            // converts the string to bytes, one byte per character
            byte[] bytes = new byte[text.Length];
            for (int i = 0; i < text.Length; i++)
            {
                bytes[i] = (byte)text[i];
            }

            return bytes;
        }
        /// <summary>
        /// Maps each byte to the character with the same code from 0 to 255, the reverse of the
        /// byte-per-character conversion.
        /// </summary>
        internal static string cbx(byte[] data)
        {
            // converts the bytes to characters, one character per byte
            StringBuilder builder = new StringBuilder(data.Length);
            for (int i = 0; i < data.Length; i++)
            {
                builder.Append((char)data[i]);
            }

            return builder.ToString();
        }
        /// <summary>
        /// Parses a PDF string token, including its delimiters, into raw bytes; data must hold at
        /// least one byte because the first byte chooses between the hex and literal forms.
        /// </summary>
        internal static byte[] evw(byte[] data)
        {
            // literal string or a hexadecimal string
            byte[] result = null;
            if (data[0] == '<')
            {
                // handle hex string.
                byte[] hexDigits = new byte[data.Length];
                int count = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    if (pdf4net_symbol00(data[i]))
                    {
                        hexDigits[count] = data[i];
                        count++;
                    }
                }
                if ((count % 2) == 1)
                {
                    hexDigits[count++] = (byte)'0';
                }
                result = new byte[count / 2];
                byte high = 0;
                byte low = 0;
                for (int index = 0; index < (count / 2); index++)
                {
                    high = byte.Parse(((char)hexDigits[2 * index]).ToString(), System.Globalization.NumberStyles.AllowHexSpecifier);
                    low = byte.Parse(((char)hexDigits[(2 * index) + 1]).ToString(), System.Globalization.NumberStyles.AllowHexSpecifier);
                    result[index] = (byte)((high << 4) + low);
                }
            }
            else
            {
                // In the literal form, scanning starts after the opening parenthesis with depth 1.
                // outPos advances with pos on every pass, so branches that write nothing step it
                // back by one.
                byte[] buffer = new byte[data.Length];
                int pos = 1;
                int outPos = 0;
                int depth = 1;
                for (; pos < data.Length; pos++, outPos++)
                {
                    switch (data[pos])
                    {
                        case ((byte)'\\'):
                            if (pos + 1 < data.Length)
                            {
                                if ((data[pos + 1] == (byte)'(') ||
                                    (data[pos + 1] == (byte)')') ||
                                    (data[pos + 1] == (byte)'\\'))
                                {
                                    pos++;
                                    buffer[outPos] = data[pos];
                                }
                                else if (char.IsDigit((char)data[pos + 1]))
                                {
                                    // Up to three octal digits follow the backslash, and their
                                    // value is summed from the last digit with rising powers of
                                    // eight: \101 gives 1 + 0*8 + 1*64 = 65. pos is left on the
                                    // last digit.
                                    int end;
                                    for (end = pos + 2; (end < data.Length) && (char.IsDigit((char)data[end])) && (data[end] >= '0' && data[end] <= '7') && (end - (pos + 2) < 2); end++) ;
                                    end = end - (pos + 2) + 1;
                                    byte octal = 0;
                                    for (int digit = end; digit > 0; digit--)
                                    {
                                        octal += (byte)((data[pos + digit] - '0') * ((byte)Math.Pow(8, (end - digit))));
                                    }
                                    pos += end;
                                    buffer[outPos] = (byte)octal;
                                }
                                else if (data[pos + 1] == (byte)'\r' || data[pos + 1] == (byte)'\n')
                                {
                                    // A backslash before a line end continues the string: the
                                    // backslash and the line end are both dropped, with CR LF
                                    // counted as one line end.
                                    if (data[pos + 1] == (byte)'\r' && ((pos + 2) <= data.Length - 1) && (data[pos + 2] == (byte)'\n'))
                                    {
                                        pos++;
                                    }
                                    pos++;
                                    outPos--;
                                }
                                else if (data[pos + 1] == (byte)'n' || data[pos + 1] == (byte)'r')
                                {
                                    buffer[outPos] = (data[pos + 1] == (byte)'n') ? (byte)'\n' : (byte)'\r';
                                    pos++;
                                }
                                else
                                {
                                    switch ((char)data[pos + 1])
                                    {
                                        case 'b':
                                            pos++;
                                            buffer[outPos] = (byte)'\b';
                                            break;
                                        case 'f':
                                            pos++;
                                            buffer[outPos] = (byte)'\f';
                                            break;
                                        case 't':
                                            pos++;
                                            buffer[outPos] = (byte)'\t';
                                            break;
                                        // An unknown escape drops only the backslash; the
                                        // following character is copied on the next pass.
                                        default:
                                            outPos--;
                                            break;
                                    }
                                }
                            }
                            break;
                        // Nested unescaped parentheses stay part of the text, and depth tracks
                        // them so that only the matching close ends the string.
                        case ((byte)'('):
                            depth++;
                            buffer[outPos] = (byte)'(';
                            break;
                        case ((byte)')'):
                            depth--;
                            // At the closing parenthesis pos jumps past the end and outPos is
                            // stepped back, so after the loop increment outPos equals the count of
                            // bytes written. Text without a closing parenthesis is copied to its
                            // end.
                            if (depth == 0)
                            {
                                // the closing parenthesis ends the string
                                pos = data.Length;
                                outPos--;
                            }
                            else
                            {
                                buffer[outPos] = (byte)')';
                            }
                            break;
                        default:
                            buffer[outPos] = data[pos];
                            break;
                    }
                }
                result = new byte[outPos];
                Array.Copy(buffer, 0, result, 0, result.Length);
            }
            return result;
        }
    }
}
