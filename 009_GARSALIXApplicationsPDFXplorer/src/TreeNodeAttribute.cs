using System;
using System.Globalization;
using System.Text;

namespace GARSALIX.Applications.PDFXplorer
{
	/// <summary>
	/// Text and number conversions of the PDF object model, under the name its callers use: numbers
	/// and strings read from token bytes, hexadecimal text, PDF dates, code points and base 64.
	/// (Some files also name an image base class TreeNodeAttribute; that is another class.)
	/// </summary>
	public static partial class TreeNodeAttribute
	{
		/// <summary>
		/// Reads a PDF number written in ASCII (such as 12, -3.5, .25 or 4.); a token that is no
		/// number gives 0.
		/// </summary>
		internal static double DeleteDomain(byte[] data, int offset, int count)
		{
			double value;
			double.TryParse(Encoding.ASCII.GetString(data, offset, count), NumberStyles.Float, CultureInfo.InvariantCulture, out value);
			return value;
		}

		/// <summary>
		/// Decodes string bytes: UTF-16BE or UTF-8 when they start with that byte order mark, one
		/// character per byte otherwise.
		/// </summary>
		internal static string ToggleDialog(byte[] data, int offset, int count)
		{
			if (count >= 2 && data[offset] == 0xFE && data[offset + 1] == 0xFF)
				return Encoding.BigEndianUnicode.GetString(data, offset + 2, count - 2);
			if (count >= 3 && data[offset] == 0xEF && data[offset + 1] == 0xBB && data[offset + 2] == 0xBF)
				return Encoding.UTF8.GetString(data, offset + 3, count - 3);
			char[] chars = new char[count];
			for (int i = 0; i < count; i++)
				chars[i] = (char)data[offset + i];
			return new string(chars);
		}

		/// <summary>
		/// Encodes text as string bytes, the reverse of ToggleDialog: one byte per character when
		/// every character fits in a byte, else UTF-16BE after its byte order mark.
		/// </summary>
		internal static byte[] RebuildToolbar(string text)
		{
			if (text == null)
				return null;
			foreach (char c in text)
			{
				if (c > 0xFF)
				{
					byte[] wide = Encoding.BigEndianUnicode.GetBytes(text);
					byte[] result = new byte[wide.Length + 2];
					result[0] = 0xFE;
					result[1] = 0xFF;
					Array.Copy(wide, 0, result, 2, wide.Length);
					return result;
				}
			}
			byte[] bytes = new byte[text.Length];
			for (int i = 0; i < text.Length; i++)
				bytes[i] = (byte)text[i];
			return bytes;
		}

		/// <summary>Writes the bytes as hexadecimal text, two digits a byte.</summary>
		internal static string ToggleAssistant(byte[] data)
		{
			return ToggleAssistant(data, 0, data.Length);
		}

		internal static string ToggleAssistant(byte[] data, int offset, int count)
		{
			StringBuilder text = new StringBuilder(count * 2);
			for (int i = offset; i < offset + count; i++)
				text.Append(data[i].ToString("X2", CultureInfo.InvariantCulture));
			return text.ToString();
		}

		/// <summary>
		/// Reads a PDF date (D:YYYYMMDDHHmmSSOHH'mm', every part after the year optional) as local
		/// time; text that is no such date gives DateTime.MinValue.
		/// </summary>
		internal static DateTime IncreaseXmlFile(string text)
		{
			if (text == null)
				return DateTime.MinValue;
			string s = text.StartsWith("D:") ? text.Substring(2) : text;
			int[] parts = { 0, 1, 1, 0, 0, 0 };
			int[] widths = { 4, 2, 2, 2, 2, 2 };
			int pos = 0;
			for (int i = 0; i < parts.Length && pos + widths[i] <= s.Length; i++)
			{
				int part;
				if (!int.TryParse(s.Substring(pos, widths[i]), NumberStyles.None, CultureInfo.InvariantCulture, out part))
					break;
				parts[i] = part;
				pos += widths[i];
			}
			if (pos < 4)
				return DateTime.MinValue;
			try
			{
				DateTime value = new DateTime(parts[0], parts[1], parts[2], parts[3], parts[4], parts[5]);
				if (pos >= s.Length)
					return value;
				char sign = s[pos];
				if (sign == 'Z')
					return DateTime.SpecifyKind(value, DateTimeKind.Utc).ToLocalTime();
				if (sign != '+' && sign != '-')
					return value;
				string[] zone = s.Substring(pos + 1).Split('\'');
				int hours, minutes = 0;
				int.TryParse(zone[0], NumberStyles.None, CultureInfo.InvariantCulture, out hours);
				if (zone.Length > 1)
					int.TryParse(zone[1], NumberStyles.None, CultureInfo.InvariantCulture, out minutes);
				TimeSpan shift = new TimeSpan(hours, minutes, 0);
				DateTime utc = sign == '-' ? value + shift : value - shift;
				return DateTime.SpecifyKind(utc, DateTimeKind.Utc).ToLocalTime();
			}
			catch (ArgumentOutOfRangeException)
			{
				return DateTime.MinValue;
			}
		}

		/// <summary>Writes a date as a PDF date with the local offset from UTC.</summary>
		internal static string ToggleBitmap(DateTime value)
		{
			TimeSpan offset = TimeZoneInfo.Local.GetUtcOffset(value);
			string sign = offset < TimeSpan.Zero ? "-" : "+";
			offset = offset.Duration();
			return "D:" + value.ToString("yyyyMMddHHmmss", CultureInfo.InvariantCulture) + sign
				+ offset.Hours.ToString("00", CultureInfo.InvariantCulture) + "'" + offset.Minutes.ToString("00", CultureInfo.InvariantCulture) + "'";
		}

		/// <summary>The Unicode code points of a string, surrogate pairs joined.</summary>
		internal static int[] SearchFile(string text)
		{
			System.Collections.Generic.List<int> codes = new System.Collections.Generic.List<int>(text.Length);
			for (int i = 0; i < text.Length; i++)
			{
				if (char.IsHighSurrogate(text, i) && i + 1 < text.Length && char.IsLowSurrogate(text, i + 1))
				{
					codes.Add(char.ConvertToUtf32(text[i], text[i + 1]));
					i++;
				}
				else
					codes.Add(text[i]);
			}
			return codes.ToArray();
		}

		/// <summary>Appends the bytes as base 64 text (XML export of embedded images).</summary>
		internal static void BuildFile(byte[] data, int offset, int count, StringBuilder text)
		{
			text.Append(Convert.ToBase64String(data, offset, count));
		}
	}
}
