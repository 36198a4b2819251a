/*
 * Converts between .NET strings and the byte forms used for PDF text, and formats or parses
 * numbers and dates. Text is written as UTF-16BE with an FE FF byte-order mark when
 * PDFEncoding.ReplaceEmulator returns true, and through TreeNodeTable.ReduceAction otherwise.
 * Reading checks for UTF-8, UTF-16BE and UTF-16LE byte-order marks before falling back to
 * TreeNodeTable.ReduceAction. The date helpers write and read the yyyyMMddHHmmss form followed by
 * an hh'mm offset.
 */
using System;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PDFTextConverter
    {
        internal static byte[] EncodeText(string text)
        {
            byte[] result = null;
            if (text != null)
            {
                if (PDFEncoding.ReplaceEmulator(text))
                {
                    // The array holds two bytes per character plus the two-byte mark 254, 255 (FE
                    // FF), so "ab" gives FE FF 00 61 00 62.
                    result = new byte[text.Length * 2 + 2];
                    result[0] = 254;
                    result[1] = 255;
                    Encoding.BigEndianUnicode.GetBytes(text, 0, text.Length, result, 2);
                }
                else
                {
                    result = TreeNodeTable.ReduceAction.ViewRegistry(text);
                }
            }
            return result;
        }

        /// <summary>
        /// Null data, or a count of 0 or less, gives an empty string.
        /// </summary>
        internal static string DecodeText(byte[] data, int offset, int count)
        {
            if (data != null)
            {
                if (count > 0)
                {
                    if (offset + count <= data.Length)
                    {
                        // EF BB BF is the UTF-8 byte-order mark, and the rest of the range is
                        // decoded as UTF-8.
                        if (count >= 3 && data[offset] == 239 && data[offset + 1] == 187 && data[offset + 2] == 191)
                        {
                            return Encoding.UTF8.GetString(data, offset + 3, count - 3);
                        }
                        if (offset + 1 < data.Length)
                        {
                            // FE FF selects big-endian UTF-16 and FF FE selects little-endian
                            // UTF-16; each case skips the two mark bytes.
                            if (data[offset] == 254 && data[offset + 1] == 255)
                            {
                                return Encoding.BigEndianUnicode.GetString(data, offset + 2, count - 2);
                            }
                            if (data[offset] == 255 && data[offset + 1] == 254)
                            {
                                return Encoding.Unicode.GetString(data, offset + 2, count - 2);
                            }
                        }
                        return TreeNodeTable.ReduceAction.ListPciture(data, offset, count);
                    }
                    // A range that runs past the array is passed on unchanged to the fallback
                    // decoder.
                    return TreeNodeTable.ReduceAction.ListPciture(data, offset, count);
                }
            }
            return "";
        }

        /// <summary>
        /// Writes each byte as two uppercase hex digits between angle brackets. {0x0A, 0xFF} gives
        /// "&lt;0AFF&gt;", and null or empty data gives "&lt;&gt;".
        /// </summary>
        internal static string ToHexString(byte[] data)
        {
            StringBuilder stringBuilder = new StringBuilder();
            stringBuilder.Append("<");
            if (data != null)
            {
                for (int i = 0; i < data.Length; i++)
                {
                    stringBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:X2}", new object[]   
                    {
                        data[i]
                    });
                }
            }
            stringBuilder.Append(">");
            return stringBuilder.ToString();
        }

        internal static double ParseNumber(byte[] data)
        {
            return ParseNumber(data, 0, data.Length);
        }

        /// <summary>
        /// Scans from the last byte back to the first, adding each digit times a scale that grows
        /// by 10. A '.' divides the total so far by the scale, which makes those digits the
        /// fraction, and resets the scale. The first sign met from the right decides: '-' negates
        /// and any later sign is ignored. Other bytes are skipped. For "-12.5" the total goes 5,
        /// then 0.5 at the '.', then 2.5, 12.5 and finally -12.5. An empty range gives 0.
        /// </summary>
        internal static double ParseNumber(byte[] data, int offset, int count)
        {
            double num = 0.0;
            double scale = 1.0;
            bool signFound = false;

            for (int i = offset + count - 1; i >= offset; i--)
            {
                switch (data[i])
                {
                    case 43:
                        signFound = true;
                        continue;
                    case 45:
                        if (!signFound)
                        {
                            num = -num;
                        }
                        signFound = true;
                        continue;
                    case 46:
                        num /= scale;
                        scale = 1.0;
                        continue;
                    case 48:
                    case 49:
                    case 50:
                    case 51:
                    case 52:
                    case 53:
                    case 54:
                    case 55:
                    case 56:
                    case 57:
                        break;
                    default:
                        continue;
                }
                num += (double)(data[i] - 48) * scale;
                scale *= 10.0;
            }
            return num;
        }
 
        /// <summary>
        /// DateTime.MinValue is replaced by the current time. The offset from
        /// AspectProvider.CleanVector(date) is appended as a sign, two-digit hours, an apostrophe
        /// and two-digit minutes, such as "-05'30"; a zero offset gives "+00'00".
        /// </summary>
        internal static string FormatDateWithOffset(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                date = DateTime.Now;
            }
            string text = date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            TimeSpan timeSpan = AspectProvider.CleanVector(date);
            string text2 = timeSpan.Ticks < 0L ? "-" : "+";
            int num = (timeSpan.Hours < 0) ? (-timeSpan.Hours) : timeSpan.Hours;
            int num2 = (timeSpan.Minutes < 0) ? (-timeSpan.Minutes) : timeSpan.Minutes;
            text = string.Concat(new string[]
            {
                text,
                text2,
                num.ToString("00", CultureInfo.InvariantCulture),
                "'",
                num2.ToString("00", CultureInfo.InvariantCulture)
            });
            return text;
        }

        /// <summary>
        /// Same layout as FormatDateWithOffset, with a "D:" prefix and a closing apostrophe after
        /// the minutes, such as "+02'00'".
        /// </summary>
        internal static string FormatPdfDate(DateTime date)
        {
            if (date == DateTime.MinValue)
            {
                date = DateTime.Now;
            }
            string str = "D:" + date.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture);
            TimeSpan timeSpan = AspectProvider.CleanVector(date);
            string text = timeSpan.Ticks < 0L ? "-" : "+";
            int num = (timeSpan.Hours < 0) ? (-timeSpan.Hours) : timeSpan.Hours;
            int num2 = (timeSpan.Minutes < 0) ? (-timeSpan.Minutes) : timeSpan.Minutes;
            str = str + text + num.ToString("00", CultureInfo.InvariantCulture) + "'" + num2.ToString("00", CultureInfo.InvariantCulture) + "'";
            return str;
        }
 
        /// <summary>
        /// Returns DateTime.MinValue for null or empty text, and also when the 14-digit date part
        /// does not parse exactly.
        /// </summary>
        internal static DateTime ParsePdfDate(string text)
        {
            DateTime result = DateTime.MinValue;
            if (!(text == ""))
            {
                if (text != null)
                {
                    if (text.StartsWith("D:"))
                    {
                        text = text.Substring(2);
                    }
                    // The first '+', '-' or 'Z' starts the zone. 'Z', or no zone at all, is
                    // treated as offset 0000. Otherwise the sign is removed and apostrophes are
                    // dropped, so "+05'30'" becomes "0530" with sign 1.
                    int num = text.IndexOfAny(new char[]
                    {
                        '+',
                        '-',
                        'Z'
                    });
                    string zone = "";
                    if (num != -1)
                    {
                        zone = text.Substring(num);
                        text = text.Substring(0, num);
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
                        result = DateTime.ParseExact(text, "yyyyMMddHHmmss", CultureInfo.InvariantCulture);

                        int amount = sign * int.Parse(zone.Substring(0, 2));
                        int amount2 = sign * int.Parse(zone.Substring(2, 2));
                        // Subtracting the offset gives UTC. ToLocalTime treats the Unspecified
                        // value from ParseExact as UTC and converts it to local time. If the zone
                        // has fewer than four digits, Substring or int.Parse throws, and the
                        // result stays the unadjusted parsed time.
                        result = result.AddHours((double)(-(double)amount));
                        result = result.AddMinutes((double)(-(double)amount2));
                        result = result.ToLocalTime();
                    }
                    catch
                    {
                    }

                }
            }
            return result;
        }
    }
}
