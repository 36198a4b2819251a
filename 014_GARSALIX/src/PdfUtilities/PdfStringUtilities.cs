using System;
using System.Collections;
using System.Drawing.Imaging;
using System.Text;
using System.IO;
using System.Xml;
using System.Runtime.Serialization;
using PdfEncryption;
using PdfUtilities;
namespace PdfUtilities
{
    internal class PdfStringUtilities
    {
        internal static bool ContainsWideChars(string text)
        {
            if (text == null)
            {
                return false;
            }
            for (int i = 0; i < text.Length; i++)
            {
                // Any character outside Latin-1 means the text cannot be stored in one byte per
                // character.
                if (text[i] > '\u00ff')
                {
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Accepts ASCII 0-9, A-F and a-f.
        /// </summary>
        internal static bool IsHexDigit(byte value)
        {
            return value == 48 || value == 49 || value == 50 || value == 51 || value == 52 || value == 53 || value == 54 || value == 55 || value == 56 || value == 57 || value == 65 || value == 66 || value == 67 || value == 68 || value == 69 || value == 70 || value == 97 || value == 98 || value == 99 || value == 100 || value == 101 || value == 102;
        }
        /// <summary>
        /// DateTime.MinValue is replaced by the current time. The offset appended is the local
        /// zone's offset at that date, whatever the Kind of the input, for example
        /// "2020-01-02T03:04:05+01:00".
        /// </summary>
        internal static string FormatXmpDate(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                date = DateTime.Now;
            }
            string text = date.ToString("yyyy-MM-ddTHH:mm:ss");
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(date);
            // The sign is taken from the total ticks, so that a negative offset such as -03:30
            // prints as "-03" and "30" and not as separate negative parts.
            string sign = (utcOffset.Ticks < 0L) ? "-" : "+";
            int hours = (utcOffset.Hours < 0) ? (-utcOffset.Hours) : utcOffset.Hours;
            int minutes = (utcOffset.Minutes < 0) ? (-utcOffset.Minutes) : utcOffset.Minutes;
            text = string.Concat(new string[]
            {
                text,
                sign,
                hours.ToString("00", System.Globalization.CultureInfo.InvariantCulture),
                ":",
                minutes.ToString("00", System.Globalization.CultureInfo.InvariantCulture)
            });
            return text;
        }
        /// <summary>
        /// Produces the PDF date form "D:yyyyMMddHHmmss+HH'mm'". This is the same shape that
        /// ParsePdfDate reads back.
        /// </summary>
        internal static string FormatPdfDate(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                date = DateTime.Now;
            }
            string text = "D:" + date.ToString("yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
            TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(date);
            string sign = (utcOffset.Ticks < 0L) ? "-" : "+";
            int hours = (utcOffset.Hours < 0) ? (-utcOffset.Hours) : utcOffset.Hours;
            int minutes = (utcOffset.Minutes < 0) ? (-utcOffset.Minutes) : utcOffset.Minutes;
            text = string.Concat(new string[]
            {
                text,
                sign,
                hours.ToString("00", System.Globalization.CultureInfo.InvariantCulture),
                "'",
                minutes.ToString("00", System.Globalization.CultureInfo.InvariantCulture),
                "'"
            });
            return text;
        }
        /// <summary>
        /// Returns DateTime.MinValue for null or empty input, and for any text that fails to parse;
        /// those errors are swallowed. The body must be exactly 14 digits (yyyyMMddHHmmss), so
        /// shortened forms such as "D:2020" also yield MinValue.
        /// </summary>
        internal static DateTime ParsePdfDate(string text)
        {
            DateTime dateTime = DateTime.MinValue;
            if (text != "" && text != null)
            {
                if (text.StartsWith("D:"))
                {
                    text = text.Substring(2);
                }
                char[] anyOf = new char[]
                {
                    '+',
                    '-',
                    'Z'
                };
                // The first '+', '-' or 'Z' starts the zone part. A 'Z', or no marker at all, is
                // treated as UTC.
                int zoneIndex = text.IndexOfAny(anyOf);
                string zone = "";
                if (zoneIndex != -1)
                {
                    zone = text.Substring(zoneIndex);
                    text = text.Substring(0, zoneIndex);
                }
                int sign = 1;
                if (zone.Length > 0 && !zone.StartsWith("Z"))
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
                    dateTime = DateTime.ParseExact(text, "yyyyMMddHHmmss", System.Globalization.CultureInfo.InvariantCulture);
                    // Once its apostrophes are stripped, "+05'30'" becomes "0530", so 5 hours 30
                    // minutes are subtracted to reach UTC, which is then converted to local time.
                    // The minutes may be left out, as in "+05'".
                    int offsetHours = sign * int.Parse(zone.Substring(0, 2));
                    int offsetMinutes = zone.Length >= 4 ? sign * int.Parse(zone.Substring(2, 2)) : 0;
                    dateTime = dateTime.AddHours((double)(-(double)offsetHours));
                    dateTime = dateTime.AddMinutes((double)(-(double)offsetMinutes));
                    dateTime = dateTime.ToLocalTime();
                }
                catch
                {
                }
            }
            return dateTime;
        }
        internal static string ToHexString(byte[] data)
        {
            return PdfStringUtilities.ToHexRange(data, 0, data.Length);
        }
        /// <summary>
        /// End is exclusive, and each byte becomes two uppercase hex digits.
        /// </summary>
        internal static string ToHexRange(byte[] data, int start, int end)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            for (int i = start; i < end; i++)
            {
                stringBuilder.AppendFormat("{0:X02}", data[i]);
            }
            return stringBuilder.ToString();
        }
        internal static string ToHexLiteral(byte[] data)
        {
            return PdfStringUtilities.ToHexLiteralRange(data, 0, data.Length);
        }
        internal static string ToHexLiteralRange(byte[] data, int start, int end)
        {
            System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
            stringBuilder.AppendFormat("<{0}>", PdfStringUtilities.ToHexRange(data, start, end));
            return stringBuilder.ToString();
        }
        internal static string DecodeText(byte[] data)
        {
            if (data != null)
            {
                if (data.Length >= 2)
                {
                    if (data[0] == 254 && data[1] == 255)
                    {
                        return System.Text.Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
                    }
                    if (data[0] == 255 && data[1] == 254)
                    {
                        return System.Text.Encoding.Unicode.GetString(data, 2, data.Length - 2);
                    }
                    // Without a byte-order mark, the bytes are read as Windows-1252 rather than
                    // through the PDFDocEncoding table that DecodePdfDocString uses.
                    return System.Text.Encoding.GetEncoding("windows-1252").GetString(data);
                }
                else
                {
                    return System.Text.Encoding.GetEncoding("windows-1252").GetString(data);
                }
            }
            return "";
        }
        internal static string DecodePdfDocString(byte[] data)
        {
            // The table is indexed by byte value and must keep exactly 256 entries, because every
            // byte from 0 to 255 is looked up directly.
            string charMap = "\0\u0001\u0002\u0003\u0004\u0005\u0006\a\b\t\n\v\f\r\u000e\u000f\u0010\u0011\u0012\u0013\u0014\u0015\u0016\u0017\u0018\u0019\u001a\u001b\u001c\u001d\u001e\u001f !\"#$%&'()*+,-./0123456789:;<=>?@ABCDEFGHIJKLMNOPQRSTUVWXYZ[\\]^_`abcdefghijklmnopqrstuvwxyz{|}~\u007f•†‡…—–ƒ⁄‹›−‰„“”‘’‚™ﬁﬂŁŒŠŸŽıłœšž�€¡¢£¤¥¦§¨©ª«¬\u00AD®¯°±²³´µ¶·¸¹º»¼½¾¿ÀÁÂÃÄÅÆÇÈÉÊËÌÍÎÏÐÑÒÓÔÕÖ×ØÙÚÛÜÝÞßàáâãäåæçèéêëìíîïðñòóôõö÷øùúûüýþÿ";
            if (data != null)
            {
                if (data.Length >= 2)
                {
                    // A FE FF or FF FE prefix marks UTF-16, big- or little-endian. The two marker
                    // bytes are dropped before decoding.
                    if (data[0] == 254 && data[1] == 255)
                    {
                        return System.Text.Encoding.BigEndianUnicode.GetString(data, 2, data.Length - 2);
                    }
                    if (data[0] == 255 && data[1] == 254)
                    {
                        return System.Text.Encoding.Unicode.GetString(data, 2, data.Length - 2);
                    }
                }
                System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder();
                for (int i = 0; i < data.Length; i++)
                {
                    stringBuilder.Append(charMap[data[i]]);
                }
                return stringBuilder.ToString();
            }
            return "";
        }
        /// <summary>
        /// Any character above U+00FF switches the whole string to UTF-16BE with a FE FF prefix.
        /// Otherwise one Windows-1252 byte is written per character. Returns null for null input.
        /// </summary>
        internal static byte[] EncodeText(string text)
        {
            byte[] array = null;
            if (text != null)
            {
                if (PdfStringUtilities.ContainsWideChars(text))
                {
                    // Two bytes per UTF-16 code unit plus two for the byte-order mark. "ab€" has
                    // length 3, so it takes 8 bytes.
                    array = new byte[text.Length * 2 + 2];
                    array[0] = 254;
                    array[1] = 255;
                    System.Text.Encoding.BigEndianUnicode.GetBytes(text, 0, text.Length, array, 2);
                }
                else
                {
                    array = new byte[text.Length];
                    System.Text.Encoding encoding = System.Text.Encoding.GetEncoding("windows-1252");
                    encoding.GetBytes(text, 0, text.Length, array, 0);
                }
            }
            return array;
        }
        /// <summary>
        /// Data must begin with '&lt;' (a hex string) or with the opening delimiter of a literal
        /// string. An empty array throws, because the first byte is read without a length check.
        /// </summary>
        internal static byte[] ParseStringBytes(byte[] data)
        {
            byte[] array = null;
            if (data[0] == 60)
            {
                // All non-hex bytes are skipped, including whitespace and the '<' and '>'
                // delimiters themselves.
                byte[] hexDigits = new byte[data.Length];
                int digitCount = 0;
                for (int i = 0; i < data.Length; i++)
                {
                    if (PdfStringUtilities.IsHexDigit(data[i]))
                    {
                        hexDigits[digitCount] = data[i];
                        digitCount++;
                    }
                }
                // An odd count of hex digits is padded with a final '0', so "<ABC>" decodes to the
                // bytes AB C0.
                if (digitCount % 2 == 1)
                {
                    hexDigits[digitCount] = 48;
                    digitCount++;
                }
                array = new byte[digitCount / 2];
                byte high = 0;
                byte low = 0;
                for (int j = 0; j < digitCount / 2; j++)
                {
                    high = byte.Parse(((char)hexDigits[2 * j]).ToString(), System.Globalization.NumberStyles.AllowHexSpecifier);
                    low = byte.Parse(((char)hexDigits[2 * j + 1]).ToString(), System.Globalization.NumberStyles.AllowHexSpecifier);
                    array[j] = (byte)(high * 16 + low);
                }
            }
            else
            {
                byte[] buffer = new byte[data.Length];
                int pos = 1;
                int count = 0;
                // Depth starts at 1 for the opening parenthesis. Balanced inner parentheses are
                // kept as data, and the loop ends at the parenthesis that brings depth back to
                // zero.
                int depth = 1;
                while (pos < data.Length)
                {
                    if (data[pos] == 92)
                    {
                        // A backslash that is the last byte of the input emits its buffer slot
                        // unchanged. That slot is still zero from allocation.
                        if (pos + 1 < data.Length)
                        {
                            byte next = data[pos + 1];
                            if (next == 40 || next == 41 || next == 92)
                            {
                                pos++;
                                buffer[count] = data[pos];
                            }
                            else if (char.IsDigit((char)next))
                            {
                                // An octal escape has one to three digits. The first digit is
                                // taken whatever its value, and up to two more are added only
                                // while they fall in 0-7. For "\101", digits is 3, so the value is
                                // 1*64 + 0*8 + 1 = 65.
                                int end = pos + 2;
                                while (end < data.Length && char.IsDigit((char)data[end]) && data[end] >= 48 && data[end] <= 55 && end - (pos + 2) < 2)
                                {
                                    end++;
                                }
                                int digits = end - (pos + 2) + 1;
                                byte value = 0;
                                for (int l = digits; l > 0; l--)
                                {
                                    // The sum is kept in a byte, so an escape above \377 wraps
                                    // modulo 256.
                                    value += (byte)((data[pos + l] - 48) * (byte)System.Math.Pow(8.0, digits - l));
                                }
                                pos += digits;
                                buffer[count] = value;
                            }
                            else if (next == 13 || next == 10)
                            {
                                // A backslash at the end of a line continues the string. A CR LF
                                // pair is skipped as a single break, and decrementing count
                                // cancels the count++ below so that no byte is emitted.
                                if (next == 13 && pos + 2 <= data.Length - 1 && data[pos + 2] == 10)
                                {
                                    pos++;
                                }
                                pos++;
                                count--;
                            }
                            else if (next == 110 || next == 114)
                            {
                                buffer[count] = (byte)((next == 110) ? 10 : 13);
                                pos++;
                            }
                            else if (next == 102)
                            {
                                pos++;
                                buffer[count] = 12;
                            }
                            else if (next == 98)
                            {
                                pos++;
                                buffer[count] = 8;
                            }
                            else if (next == 116)
                            {
                                pos++;
                                buffer[count] = 9;
                            }
                            else
                            {
                                // An unknown escape such as "\q" emits nothing. The position moves
                                // past the backslash only, so the character that follows is copied
                                // as plain data on the next iteration.
                                count--;
                            }
                        }
                    }
                    else if (data[pos] == 40)
                    {
                        depth++;
                        buffer[count] = data[pos];
                    }
                    else if (data[pos] == 41)
                    {
                        depth--;
                        if (depth == 0)
                        {
                            break;
                        }
                        buffer[count] = data[pos];
                    }
                    else
                    {
                        buffer[count] = data[pos];
                    }
                    pos++;
                    count++;
                }
                // Count can never exceed the input length, so the buffer sized to the input is
                // large enough. Only the bytes actually written are copied out.
                array = new byte[count];
                System.Array.Copy(buffer, 0, array, 0, array.Length);
            }
            return array;
        }
        /// <summary>
        /// Parses the number in data[start..start+length), as ParseNumber does for a whole array.
        /// </summary>
        internal static double ParseNumber(byte[] data, int start, int length)
        {
            byte[] token = new byte[length];
            System.Array.Copy(data, start, token, 0, length);
            return PdfStringUtilities.ParseNumber(token);
        }
        internal static string DecodeText(byte[] data, int start, int length)
        {
            byte[] token = new byte[length];
            System.Array.Copy(data, start, token, 0, length);
            return PdfStringUtilities.DecodeText(token);
        }
        internal static double ParseNumber(byte[] data)
        {
            bool invalid = false;
            return PdfStringUtilities.ParseNumberWithFlag(data, out invalid);
        }
        /// <summary>
        /// Parses right to left: each digit is scaled by the running power of ten, and a '.'
        /// divides what has been read so far (the fraction) by that power and restarts the scale.
        /// For "12.5", reading 5 gives 5, the '.' turns it into 0.5, then 2 and 1 give 2.5 and
        /// 12.5. A '-' negates what has been read to its right, and a non-digit byte sets the
        /// invalid flag but does not stop the scan.
        /// </summary>
        internal static double ParseNumberWithFlag(byte[] data, out bool invalid)
        {
            double number = 0.0;
            double scale = 1.0;
            invalid = false;
            for (int i = data.Length - 1; i >= 0; i--)
            {
                switch (data[i])
                {
                    case 10:
                    case 13:
                    case 32:
                        break;
                    case 45:
                        number = -number;
                        break;
                    case 46:
                        number /= scale;
                        scale = 1.0;
                        break;
                    default:
                        if (data[i] < 48 || data[i] > 57)
                        {
                            invalid = true;
                            break;
                        }
                        number += (data[i] - 48) * scale;
                        scale *= 10.0;
                        break;
                }
            }
            return number;
        }
    }
}
