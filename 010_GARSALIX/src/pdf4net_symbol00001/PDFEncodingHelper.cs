using System;
using System.Text;
using System.Security.Cryptography;
using System.Security.Cryptography.X509Certificates;
using GARSALIX.Components.PDF4NET.PDFFile;
using GARSALIX.Components.PDF4NET.Filters;
using GARSALIX.Components.PDF4NET.IO;
using GARSALIX.Components.PDF4NET.PDFStandardSecurityHandler;

namespace pdf4net_symbol00001
{
	/// <summary>
	/// Provides helper methods for converting text, dates and binary data to and from PDF string form.
	/// </summary>
	internal class PDFEncodingHelper
	{
		#region Encoding external support functions
		/// <summary>
		/// Returns true only when some character lies above 0xFF, that is outside the single-byte
		/// range. Returns false for null or empty input.
		/// </summary>
		internal static bool IsUnicode(string text)
		{
			if (text == null)
				return false;

			for (int i = 0; i < text.Length; i++)
			{
				if (text[i] > 0xff)
					return true;
			}
			return false;
		}

		public static bool IsHexDigit(byte value)
		{
			return  // http://www.asciitable.com/
				(value == 0x30) ||
				(value == 0x31) ||
				(value == 0x32) ||
				(value == 0x33) ||
				(value == 0x34) ||
				(value == 0x35) ||
				(value == 0x36) ||
				(value == 0x37) ||
				(value == 0x38) ||
				(value == 0x39) ||
				(value == 0x41) ||
				(value == 0x42) ||
				(value == 0x43) ||
				(value == 0x44) ||
				(value == 0x45) ||
				(value == 0x46) ||
				(value == 0x61) ||
				(value == 0x62) ||
				(value == 0x63) ||
				(value == 0x64) ||
				(value == 0x65) ||
				(value == 0x66);
		}

		public static int ReadInt16(byte[] data, int index)
		{
			// Reads a little-endian pair of bytes and sign-extends it through the cast to short,
			// so FF FF gives -1.
			return (short)(data[index] + data[index + 1] * 256);
		}

		public static int ReadInt32(byte[] data, int index)
		{
			// Little-endian read. When the top byte is 0x80 or above, the int multiplication
			// overflows and the result is negative.
			return data[index] + data[index + 1] * 256 + data[index + 2] * 256 * 256 +
				data[index + 3] * 256 * 256 * 256;
		}

		/// <summary>
		/// DateTime.MinValue is treated as "no date" and replaced with the current time. The offset
		/// is written as +HH'mm', so UTC+5:30 produces "+05'30'".
		/// </summary>
		public static string DateToPdfString(DateTime date)
		{
			if (date == DateTime.MinValue)
				date = DateTime.Now;

			string result = "D:" + date.ToString("yyyyMMddHHmmss");
			TimeSpan utcOffset = TimeZone.CurrentTimeZone.GetUtcOffset(date);
			string sign = (utcOffset.Ticks < 0) ? "-" : "+";
			int hours = utcOffset.Hours < 0 ? -utcOffset.Hours : utcOffset.Hours;
			int minutes = utcOffset.Minutes < 0 ? -utcOffset.Minutes : utcOffset.Minutes;
			// The offset sign is taken from the ticks instead of the hours. Because of this an
			// offset such as -00:30 still gets "-".
			result += sign + hours.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + "'" +
				minutes.ToString("00", System.Globalization.CultureInfo.InvariantCulture) + "'";
			return result;
		}

		public static DateTime PdfStringToDate(string value)
		{
			return PdfStringToDate(value, false);
		}

		public static DateTime PdfStringToDate(string value, bool ignoreTimeZone)
		{
			DateTime dt = DateTime.MinValue;

			// When the input is null, empty or cannot be parsed, DateTime.MinValue is returned.
			// Parse errors are swallowed by the catch below.
			if ((value != "") && (value != null))
			{
				//DateTime Encoded object surround it with D: prefix and single quote marks (')
				//and separate time-of-day and u00B1HH'mm' offset fields with a single apostrophte character (').
				if (value.StartsWith("D:"))
					value = value.Substring(2);

				//Split pdf date time
				int offsetIndx = value.IndexOfAny(new char[] { '+', '-', 'Z' });
				string offsetDate = "";
				if (offsetIndx != -1)
				{
					offsetDate = value.Substring(offsetIndx);
					value = value.Substring(0, offsetIndx);
				}
				int multiply = 1;
				// "Z", or no offset at all, is treated as UTC. Otherwise "-05'00'" is reduced to
				// "0500" with multiply set to -1.
				if (offsetDate.Length > 0 && !offsetDate.StartsWith("Z"))
				{
					//Multiply determines u00B1
					if (offsetDate.StartsWith("-"))
						multiply = -1;
					//HH'mm
					offsetDate = offsetDate.Substring(1);
					//HHmm
					offsetDate = offsetDate.Replace("'", "");
				}
				else
					offsetDate = "0000";

				try
				{
					// A date with fewer than the full 14 digits fails here and gives MinValue.
					dt = DateTime.ParseExact(value, "yyyyMMddHHmmss",
							  null);

					if (!ignoreTimeZone)
					{
						int hour_offset = multiply * Int32.Parse(offsetDate.Substring(0, 2));
						int minute_offset = multiply * Int32.Parse(offsetDate.Substring(2, 2));

						// Subtracting the offset turns local file time into UTC. For example,
						// 12:00 at +02'00 becomes 10:00 UTC, which is then converted to this
						// machine's local time.
						dt = (dt.AddHours(-hour_offset)).AddMinutes(-minute_offset);

						//To Local Time
						dt = dt.ToLocalTime();
					}
				}
				catch { }
			}

			return dt;
		}

		/// <summary>
		/// Converts the byte array to a string of hexadecimal values.
		/// </summary>
		/// <param name="input">A byte array containing input data.</param>
		/// <returns>A string of hexadecimal values.</returns>
		public static string ToHexString(byte[] input)
		{
			return ToHexString(input, 0, input.Length);
		}

		/// <summary>
		/// Converts the byte array to a string of hexadecimal values.
		/// </summary>
		/// <param name="input">A byte array containing input data.</param>
		/// <param name="offset">The byte offset in input at which to begin reading.</param>
		/// <param name="count">The number of bytes of input to read.</param>
		/// <returns>A string of hexadecimal values.</returns>
		public static string ToHexString(byte[] input, int offset, int count)
		{
			StringBuilder s = new StringBuilder();
			// Each byte becomes two uppercase hex digits, so { 0x0A, 0xFF } gives "0AFF".
			for (int i = offset; i < offset + count; i++)
			{
				s.AppendFormat("{0:X02}", input[i]);
			}
			return s.ToString();
		}

		/// <summary>
		/// Converts the byte array to a string of hexadecimal values in a PDF array format.
		/// </summary>
		/// <param name="input">A byte array containing input data.</param>
		/// <returns>A string of hexadecimal values in a PDF array format.</returns>
		public static string ToPdfHexString(byte[] input)
		{
			return ToPdfHexString(input, 0, input.Length);
		}

		/// <summary>
		/// Converts the byte array to a string of hexadecimal values in a PDF array format.
		/// </summary>
		/// <param name="input">A byte array containing input data.</param>
		/// <param name="offset">The byte offset in input at which to begin reading.</param>
		/// <param name="count">The number of bytes of input to read.</param>
		/// <returns>A string of hexadecimal values in a PDF array format.</returns>
		public static string ToPdfHexString(byte[] input, int offset, int count)
		{
			StringBuilder s = new StringBuilder();
			s.AppendFormat("<{0}>", ToHexString(input, offset, count));
			return s.ToString();
		}

		/// <summary>
		/// Converts an array of 8 bit values into a 16 bit string.
		/// </summary>
		/// <param name="input">A byte array containing input data.</param>
		/// <returns>A string made from the 16 bit values from the input array.</returns>
		public static string BytesToString(byte[] input)
		{
			if (input != null)
			{
				// A FE FF or FF FE byte order mark selects big- or little-endian UTF-16, and the
				// mark itself is dropped. Any other input is read as Windows-1252.
				if (input.Length >= 2)
				{
					if (input[0] == 0xFE && input[1] == 0xFF)
					{
						return  Encoding.BigEndianUnicode.GetString(input, 2, input.Length - 2);
					}
					else if (input[0] == 0xFF && input[1] == 0xFE)
					{
						return Encoding.Unicode.GetString(input, 2, input.Length - 2);
					}
					else
					{
						return Encoding.GetEncoding("windows-1252").GetString(input);
					}
				}
				else
				{
					return Encoding.GetEncoding("windows-1252").GetString(input);
				}
			}
			else
				return "";
		}

		/// <summary>
		/// Converts a string into an array of 8 bit values while preserving 16 bit values.
		/// </summary>
		/// <param name="input">A string made from the 16 bit values from the input array.</param>
		/// <returns>A byte array containing input data.</returns>
		public static byte[] StringToBytes(string input)
		{
			bool bUnicode = IsUnicode(input);
			byte[] output = null;
			// Text with a character above 0xFF is written as UTF-16BE behind a FE FF mark, so "A"
			// becomes FE FF 00 41. Everything else is written one byte per character in
			// Windows-1252.
			if (bUnicode)
			{
				output = new byte[input.Length * 2 + 2]; //empty first 2 bytes for FE FF BOM
				output[0] = 0xFE;
				output[1] = 0xFF;
				Encoding.BigEndianUnicode.GetBytes(input, 0, input.Length,
					output, 2);
			}
			else
			{
				output = new byte[input.Length];
				Encoding ascii = Encoding.GetEncoding("windows-1252");
				ascii.GetBytes(input, 0, input.Length,
					output, 0);
			}
			return output;
		}

		/// <summary>
		/// The first byte picks the form: '&lt;' means hex, and anything else is taken as a literal
		/// string whose first byte (normally '(') is skipped. An empty array throws.
		/// </summary>
		public static byte[] DecodePdfString(byte[] data)
		{
			byte[] output = null;
			//value is a hex string
			if (data[0] == 0x3C)
			{
				byte[] modifiedData = new byte[data.Length];

				int count = 0;
				//clear up whitespaces
				for (int j = 0; j < data.Length; j++)
				{
					if (IsHexDigit(data[j]))
					{
						modifiedData[count] = data[j];
						count++;
					}
				}
				//add 0
				if (count % 2 == 1)
				{
					modifiedData[count] = 0x30;
					count++;
				}

				output = new byte[count / 2];
				byte v1 = 0;
				byte v2 = 0;
				for (int j = 0; j < count / 2; j++)
				{
					char ch = (char)(modifiedData[2 * j]);
					v1 = Byte.Parse(ch.ToString(),
						System.Globalization.NumberStyles.HexNumber);

					ch = (char)(modifiedData[2 * j + 1]);
					v2 = Byte.Parse(ch.ToString(),
						System.Globalization.NumberStyles.HexNumber);

					output[j] = (byte)(v1 * 16 + v2);
				}
			}
			else
			{ //literal string (check around with spaces and brackets
				byte[] modifiedData = new byte[data.Length];

				int j = 1;
				int y = 0;
				int depth = 0;
				for (; j < data.Length; j++, y++)
				{
					if (data[j] == 0x5C)
					{
						//escape next char
						if (j + 1 < data.Length)
						{
							if ((data[j + 1] == 0x28) ||
								(data[j + 1] == 0x29) ||
								(data[j + 1] == 0x5C))
							{
								j++;
								modifiedData[y] = data[j];
							}
							else if (Char.IsDigit((char)data[j + 1]))
							{
								//octal
								byte[] bOctal = new byte[3];

								bOctal[0] = bOctal[1] = bOctal[2] = 0;
								int len;
								// An octal escape reads at most three digits, and only 0 to 7. The
								// value is summed into a byte, so \777 wraps around.
								for (len = j + 2; len < data.Length; len++)
								{
									if ((!Char.IsDigit((char)data[len])) ||
										(data[len] < 0x30 || data[len] > 0x37) ||
										(len - (j + 2) >= 2)) //bytes count
										break;
								}

								len = len - (j + 2) + 1;
								byte bt = 0;
								for (int p = len; p > 0; p--)
								{
									bt += (byte)((data[j + p] - 0x30) *
										(byte)(System.Math.Pow(8, len - p)));
								}
								j = j + len;
								modifiedData[y] = bt;
							}
							else if ((data[j + 1] == 0xD) ||    //CR or LF
									 (data[j + 1] == 0xA))
							{
								// A backslash followed by CR, LF or CR LF continues the line.
								// Nothing is emitted, and y-- cancels the y++ of the loop.
								if (data[j + 1] == 0xD &&
									(j + 2 <= data.Length - 1) &&
									data[j + 2] == 0xA)
								{ // CR+LF scenario
									j++;
								}
								j++;
								y--;
							}
							else if (data[j + 1] == 'n' ||
									 data[j + 1] == 'r')
							{
								modifiedData[y] = (data[j + 1] == 'n') ? (byte)'\n' : (byte)'\r';
								j++;
							}
							else if (data[j + 1] == 'b')
							{
								j++;
								modifiedData[y] = (byte)'\b';
							}
							else if (data[j + 1] == 'f')
							{
								j++;
								modifiedData[y] = (byte)'\f';
							}
							else if (data[j + 1] == 't')
							{
								j++;
								modifiedData[y] = (byte)'\t';
							}
							else
							{
								y--;
							}
						}
					}
					else
					{
						// Reading stops at the unescaped ')' that closes the string. Nested unescaped
						// parentheses are balanced and kept.
						if (data[j] == '(')
							depth++;
						else if (data[j] == ')')
						{
							if (depth == 0)
								break;
							depth--;
						}

						modifiedData[y] = data[j];
					}
				}
				output = new byte[y];
				Array.Copy(modifiedData, 0, output, 0, output.Length);
			}
			return output;
		}
		#endregion

	}
}
