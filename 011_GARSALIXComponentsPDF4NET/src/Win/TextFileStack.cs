/*
 * Converts between strings and the byte forms used for PDF text, writes bytes through a per-byte
 * format string, and parses a number from ASCII bytes. It also formats and parses dates with a
 * time zone offset. Encoding chooses UTF-16 big-endian with a byte order mark or falls back to
 * AssistantEditor.RebuildDeployment. The date routines take the offset from
 * ClientFactory.JoinConnection, the machine's UTC offset for the given time, and the parser
 * removes such an offset and returns local time.
 */
using System;
using System.Text;
using System.Globalization;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Encodings;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Provides common utility methods used in the library.
	/// </summary>
	internal class TextFileStack
	{
        //do not use
        public TextFileStack(){}

        /// <summary>
        /// Null gives null. When PDFEncoding.ToggleMethod is true for the text, the result is 0xFE
        /// 0xFF followed by two bytes per UTF-16 code unit, hence Length * 2 + 2 bytes. Otherwise
        /// AssistantEditor.RebuildDeployment builds the bytes.
        /// </summary>
        internal static byte[] JoinConnection(string source)
		{
			byte[] result = null;
            if (source != null)
            {
				if (PDFEncoding.ToggleMethod(source))
				{
					result = new byte[source.Length * 2 + 2];
					result[0] = 254;
					result[1] = 255;
					int dummy = Encoding.BigEndianUnicode.GetBytes(source, 0, source.Length, result, 2);
				}
				else
				{
					result = AssistantEditor.RebuildDeployment.InsertPackage(source);
				}
			}
			return result;
		}

        /// <summary>
        /// Null input or a length of zero or less gives an empty string. Within range, a UTF-8 mark
        /// (EF BB BF) or a UTF-16 mark (FE FF big-endian, FF FE little-endian) picks the decoder
        /// and is skipped. Other bytes, and a range running past the array, go to
        /// AssistantEditor.RebuildDeployment.EnableForm.
        /// </summary>
        internal static String ToggleFile(byte[] source, int srcOffset, int length)
        {
            if (source != null)
            {
                if (length > 0)
                {
                    if (srcOffset + length <= source.Length)
                    {
                        if (length > 2 && srcOffset + 2 < source.Length &&
                                source[srcOffset + 0] == 0xEF &&
                                source[srcOffset + 1] == 0xBB &&
                                source[srcOffset + 2] == 0xBF)
                        {
                            return Encoding.UTF8.GetString(source, srcOffset + 3, length - 3);
                        }
                        else if (srcOffset + 1 < source.Length &&
                                    source[srcOffset + 0] == 0xFE &&
                                    source[srcOffset + 1] == 0xFF)
                        {
                            return Encoding.BigEndianUnicode.GetString(source, srcOffset + 2, length - 2);
                        }
                        else if (srcOffset + 1 < source.Length &&
                                    source[srcOffset + 0] == 0xFF &&
                                    source[srcOffset + 1] == 0xFE)
                        {
                            return Encoding.Unicode.GetString(source, srcOffset + 2, length - 2);
                        }
                        else
                        {
                            return AssistantEditor.RebuildDeployment.EnableForm(source, srcOffset, length);
                        }
                    }
                    else
                    {
                        return AssistantEditor.RebuildDeployment.EnableForm(source, srcOffset, length);
                    }
                }
            }
            return String.Empty;
        }

        /// <summary>
        /// Writes a fixed opening string, then each byte through one format string, then a fixed
        /// closing string. A null array gives only the opening and closing strings.
        /// </summary>
        internal static String FreePciture(byte[] value)
        {
            StringBuilder sb = new StringBuilder();
            sb.Append(AddinList.ToggleFile(23386));
            if (value != null)
            {
                for (int i = 0; i < value.Length; i++)
                {
                    sb.AppendFormat(CultureInfo.InvariantCulture, AddinList.ToggleFile(70434), value[i]);
                }
            }
            sb.Append(AddinList.ToggleFile(23389));
            return sb.ToString();
        }

        internal static double UncheckAssembly(byte[] buf)
        {
            return UncheckAssembly(buf, 0, buf.Length);
        }

        /// <summary>
        /// Scans the bytes from right to left, adding each digit at place value p. A '.' divides
        /// what has been read so far by p, which turns it into the fraction. Example "12.5": '5'
        /// gives 5, '.' gives 0.5 and resets p, '2' gives 2.5, and '1' gives 12.5. The first '+' or
        /// '-' met from the right fixes the sign. Every other byte is skipped, so digits on both
        /// sides of it run together.
        /// </summary>
        internal static double UncheckAssembly(byte[] str, int strOffset, int strLength)
        {
            double intermediate = 0;
            double p = 1;
            bool minusParsed = false;
            for (int i = (strOffset + strLength) - 1; i >= strOffset; i--)
            {
                byte b = str[i];
                switch (b)
                {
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
                        intermediate += (b - 48) * p;
                        p *= 10;
                        break;
                    case 46:
                        intermediate /= p;
                        p = 1;
                        break;
                    case 43:
                        minusParsed = true;
                        break;
                    case 45:
                        if (!minusParsed)
                            intermediate = -intermediate;
                        minusParsed = true;
                        break;
                    case 32:
                    case 10:
                    case 13:
                    case 9:
                    case 91:
                    case 40:
                    case (byte)'\f':
                    case 37:
                    case 33:
                    case 34:
                    case 35:
                    case 36:
                    case 38:
                    case 39:
                    case 123:
                    case 124:
                    case 92:
                    case 125:
                    case 42:
                    case 44:
                    case 63:
                    case 64:
                    case 47:
                        break;

                    default:
                        break;
                }
            }

            return intermediate;
        }

        /// <summary>
        /// DateTime.MinValue is replaced by the current time. The sign of the offset picks one of
        /// two prefixes, and its hours and minutes are written as absolute values. Example: an
        /// offset of -5:30 has Ticks &lt; 0, Hours -5 and Minutes -30, so the negative prefix is
        /// followed by 5 and 30.
        /// </summary>
        internal static string HideAssistant(DateTime dtime)
        {
            if (dtime == DateTime.MinValue)
                dtime = DateTime.Now;

             String s = dtime.ToString(AddinList.ToggleFile(408864), CultureInfo.InvariantCulture);

             TimeSpan ts = ClientFactory.JoinConnection(dtime);
             String prefix = ts.Ticks < 0 ? AddinList.ToggleFile(32970) : AddinList.ToggleFile(25314);
             int adj_hours = (ts.Hours < 0) ? -ts.Hours : ts.Hours;
             int adj_minutes = ts.Minutes < 0 ? -ts.Minutes : ts.Minutes;
             s += prefix
                 + adj_hours.ToString(AddinList.ToggleFile(33078), 
                 CultureInfo.InvariantCulture) + AddinList.ToggleFile(408903)
                 + adj_minutes.ToString(AddinList.ToggleFile(33078), CultureInfo.InvariantCulture);
             return s;

        }

        /// <summary>
        /// Handles the offset the same way as HideAssistant, but starts with a fixed prefix, uses
        /// another date format, and ends both the hours and the minutes with the same separator.
        /// ClearDatabase parses this layout.
        /// </summary>
        internal static string ConnectAssistant(DateTime time)
        {
            if (time == DateTime.MinValue)
                time = DateTime.Now;

            String s = AddinList.ToggleFile(408906);
            s += time.ToString(AddinList.ToggleFile(408911), CultureInfo.InvariantCulture);

            TimeSpan ts = ClientFactory.JoinConnection(time);
            String prefix = ts.Ticks < 0 ? AddinList.ToggleFile(32970) : AddinList.ToggleFile(25314);
            int adj_hours = (ts.Hours < 0) ? -ts.Hours : ts.Hours;
            int adj_minutes = ts.Minutes < 0 ? -ts.Minutes : ts.Minutes;
            s += prefix
                + adj_hours.ToString(AddinList.ToggleFile(33078), 
                CultureInfo.InvariantCulture) + AddinList.ToggleFile(85024)
                + adj_minutes.ToString(AddinList.ToggleFile(33078), CultureInfo.InvariantCulture) + AddinList.ToggleFile(85024);
            return s;
        }

        /// <summary>
        /// Null, empty or unparsable text gives DateTime.MinValue. Text starting with the prefix
        /// that ConnectAssistant writes loses its first two characters. The part from the first
        /// '+', '-' or 'Z' onward is split off as the offset.
        /// </summary>
        internal static DateTime ClearDatabase(String s)
        {

            DateTime time = DateTime.MinValue;
            if (s != null && s != "")
            {
                if (s.StartsWith(AddinList.ToggleFile(408906)))
                    s = s.Substring(2);

                int len = s.IndexOfAny(new char[] { '+', '-', 'Z' });
                String timezone = "";
                if (len != -1)
                {
                    timezone = s.Substring(len);
                    s = s.Substring(0, len);
                }

                int sign = 1;
                // Unless the offset starts with the string from ToggleFile(86603), it is read as
                // signed: the negative prefix gives sign -1, the first character is dropped and
                // the separators are removed. A missing offset, or one starting with that string,
                // is replaced by a default string.
                if (timezone.Length > 0 && !timezone.StartsWith(AddinList.ToggleFile(86603)))
                {
                    if (timezone.StartsWith(AddinList.ToggleFile(32970)))
                        sign = -1;

                    timezone = timezone.Substring(1);
                    timezone = timezone.Replace(AddinList.ToggleFile(85024), "");
                }
                else
                    timezone = AddinList.ToggleFile(33083);

                try
                {
                    time = DateTime.ParseExact(s, AddinList.ToggleFile(408911), null);
                    // Subtracting the signed offset moves the parsed time to UTC. For sign -1 and
                    // digits 0530, hours -5 and minutes -30 add 5 h 30 min. ParseExact returns an
                    // Unspecified kind, which ToLocalTime treats as UTC before converting.
                    int hours = sign * int.Parse(timezone.Substring(0, 2));
                    int minutes = sign * int.Parse(timezone.Substring(2, 2));
                    time = time.AddHours(-hours);
                    time = time.AddMinutes(-minutes);
                    time = time.ToLocalTime();
                }
                catch{}
            }
            return time;
        }
	}
}
