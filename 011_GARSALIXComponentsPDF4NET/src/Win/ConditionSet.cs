/*
 * Converts between .NET values and PDF text forms. Strings go to and from bytes, either with a
 * UTF-16 byte-order mark or through the TextFileInvoker.OpenPane encoding. Bytes become a hex
 * string, ASCII digits become a double, and DateTime values go to and from a date string with a
 * UTC offset. The methods keep no state. DecodeDate undoes EncodeDateTime's layout: it strips
 * DateTimeMarker, splits off the offset, removes EscapingCharacter and parses with
 * EncodeDateTimeFormat.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using System.Globalization;


namespace GARSALIX.Components.PDF4NET.Win
{
	internal partial class ConditionSet
	{
		/// <summary>
		/// A null string gives null. When PDFEncoding.ViewAssistant accepts the string, it is
		/// written as big-endian UTF-16 after the FE FF mark; for example, "A" gives FE FF 00 41,
		/// four bytes from 1*2+2. Otherwise OpenPane.AllocateBuilder produces the bytes.
		/// </summary>
		internal static byte[] EncodeToBytes(string str)
		{
			byte[] bytes = null;
			if (str!=null)
			{
				if (PDFEncoding.ViewAssistant(str))
				{
					bytes = new byte[str.Length*2+2];
					bytes[0] = 0xFE;
					bytes[1] = 0xFF;
					int bytesGenerated = System.Text.Encoding.BigEndianUnicode.GetBytes(str, 0, str.Length, bytes, 2);			
				}
				else
				{
					bytes = TextFileInvoker.OpenPane.AllocateBuilder(str);
				}
			}
			return bytes;
		}

		/// <summary>
		/// A null buffer, or a count of zero or less, gives "". A leading FE FF selects big-endian
		/// UTF-16 and FF FE selects little-endian, with the two mark bytes dropped from offset and
		/// count. Any other start, or a buffer shorter than offset+count, goes to
		/// OpenPane.HideMenu.
		/// </summary>
		internal static string GetString(byte[] buffer, int offset, int count)
		{
			if (buffer!=null)
			{
				if (count > 0)
				{
					if (buffer.Length>=(offset+count))
					{
						// The mark test needs two bytes from offset, so a one-byte buffer tail
						// skips it.
						if ((offset+1)<buffer.Length) 
						{
							if (buffer[offset]==0xfe && buffer[offset+1]==0xff)
							{
								return System.Text.Encoding.BigEndianUnicode.GetString(buffer, offset+2, count-2); 
							}
							else if (buffer[offset]==0xff && buffer[offset+1]==0xfe)
							{
								return System.Text.Encoding.Unicode.GetString(buffer, offset+2, count-2);
							}
						}
						return TextFileInvoker.OpenPane.HideMenu(buffer, offset, count);
					}
					else
					{
						return TextFileInvoker.OpenPane.HideMenu(buffer, offset, count);
					}
				}
			}
			return "";
		}

		/// <summary>
		/// Writes each byte as two uppercase hex digits inside angle brackets; for example, {0x0A,
		/// 0xFF} gives "&lt;0AFF&gt;". A null or empty buffer gives "&lt;&gt;".
		/// </summary>
		internal static string EncodeToString(byte[] buffer)
		{
			StringBuilder strBuilder = new StringBuilder();
			strBuilder.Append("<");
			
			if (buffer!=null)
			{
				for (int i=0; i<buffer.Length; i++)
				{
					strBuilder.AppendFormat(CultureInfo.InvariantCulture, "{0:X2}", buffer[i]);
				}
			}
			strBuilder.Append(">");

			return strBuilder.ToString();
		}

		/// <summary>
		/// Scans right to left, adding each digit times the current place value; the place value
		/// grows by ten only after a digit. A '.' divides what was gathered by the place value and
		/// restarts it, and a '-' negates everything to its right. Trace "12.5": 5 gives 5, '.'
		/// gives 0.5, 2 gives 2.5, and 1 gives 12.5. Whitespace and any other byte are skipped
		/// without moving the place value, so "1x2" reads as 12. offset+count must lie inside the
		/// array.
		/// </summary>
		internal static double AsDouble(byte[] numbers, int offset, int count)
		{
			double result = 0;
			double multiplier = 1;
			for (int pointer = offset+count-1; pointer >= offset; pointer--)
			{
				switch(numbers[pointer])
				{
					case 10: continue;//LF
					case 13: continue;//CR
					case 32: continue;//Space
					case 46: //.
						result = result/multiplier;
						multiplier = 1; 
						continue;
					case 45: //-
						result = -result;
						continue;
					case 48: result += (numbers[pointer]-48)*multiplier;break;
					case 49: result += (numbers[pointer]-48)*multiplier;break;
					case 50: result += (numbers[pointer]-48)*multiplier;break;
					case 51: result += (numbers[pointer]-48)*multiplier;break;
					case 52: result += (numbers[pointer]-48)*multiplier;break;
					case 53: result += (numbers[pointer]-48)*multiplier;break;
					case 54: result += (numbers[pointer]-48)*multiplier;break;
					case 55: result += (numbers[pointer]-48)*multiplier;break;
					case 56: result += (numbers[pointer]-48)*multiplier;break;
					case 57: result += (numbers[pointer]-48)*multiplier;break;
					default:continue;
				}
				multiplier *= 10;
			}
			return result;
		}

		/// <summary>
		/// Encodes the date in a pdf-compatible style
		/// </summary>
		/// <param name="dt">date and time</param>
		/// <returns>pdf style format</returns>
		internal static string EncodeDate(DateTime dt)
		{
			// DateTime.MinValue is replaced with the current time.
			if (dt == DateTime.MinValue)
				dt = DateTime.Now;

			string result = dt.ToString(EncodeDateFormat, CultureInfo.InvariantCulture);
			// The sign comes from the whole span, while hours and minutes are written as absolute
			// values. For example, a span of -5:30 gives "-05", EscapingCharacter, "30".
			TimeSpan ts = ServerQueue.IncreaseForm(dt);
			string hourSign = ((ts.Ticks < 0)? "-": "+");
			int hours = ts.Hours < 0? -ts.Hours: ts.Hours ;
			int minutes = ts.Minutes < 0? -ts.Minutes: ts.Minutes;
			result = result + hourSign + hours.ToString("00",CultureInfo.InvariantCulture)  
				+ EscapingCharacter + minutes.ToString("00",CultureInfo.InvariantCulture);
			return result;

		}

		/// <summary>
		/// Encodes date in the pdf time format
		/// </summary>
		/// <param name="dt">date and time</param>
		/// <returns>pdf time format</returns>
		internal static string EncodeDateTime(DateTime dt)
		{
			if (dt == DateTime.MinValue)
				dt = DateTime.Now;

			// Same layout as EncodeDate, but prefixed with DateTimeMarker, formatted with
			// EncodeDateTimeFormat, and closed with a trailing EscapingCharacter.
			string result = DateTimeMarker + dt.ToString(EncodeDateTimeFormat, CultureInfo.InvariantCulture);
			TimeSpan ts = ServerQueue.IncreaseForm(dt);
			string hourSign = ((ts.Ticks < 0)? "-": "+");
			int hours = ts.Hours < 0? -ts.Hours: ts.Hours ;
			int minutes = ts.Minutes < 0? -ts.Minutes: ts.Minutes;
			result = result + hourSign + hours.ToString("00",CultureInfo.InvariantCulture)  
				+ EscapingCharacter + minutes.ToString("00",CultureInfo.InvariantCulture) + EscapingCharacter;
			return result;
		}

		/// <summary>
		/// Decodes a date from the pdf format
		/// </summary>
		/// <param name="str">date that needs to be decoded, must be pdf compatible</param>
		/// <returns>the decoded date in local time</returns>
		internal static DateTime DecodeDate(string str)
		{
			//It does not seem good to return just nothing
			//especially if someone later reads it ... 
			//better return minValue.

			if (str == "" || str == null)
				return DateTime.MinValue;

			// Skips two characters when the string starts with DateTimeMarker.
			if(str.StartsWith(DateTimeMarker))
				str = str.Substring(2);
		
			// The offset starts at the first '+', '-' or 'Z'; everything before it must match
			// EncodeDateTimeFormat exactly.
			int idx = str.IndexOfAny(new char[]{'+', '-', 'Z'});
			string timeZoneString = "";
			if (idx != -1)
			{
				timeZoneString = str.Substring(idx);
				str = str.Substring(0, idx);
			}

			int sign = 1;
			if(timeZoneString.Length>0 )
			{	
				// 'Z', or no offset at all, is treated as "0000". Otherwise the sign is read and
				// EscapingCharacter is removed, so "+05", EscapingCharacter, "30" becomes "0530".
				if (!(timeZoneString.StartsWith("Z"))) 
				{
					if (timeZoneString.StartsWith("-"))
						sign = -1;
					timeZoneString = timeZoneString.Substring(1);
					timeZoneString = timeZoneString.Replace(EscapingCharacter, "");
				}
				else
					timeZoneString = "0000";
			}
			else
				timeZoneString = "0000";

			DateTime dt = DateTime.MinValue;
			
			// Any failure returns what dt held at that point: MinValue if ParseExact fails, or the
			// parsed but unshifted time if the offset is shorter than four digits or not numeric.
			try
			{
				dt = DateTime.ParseExact(str, EncodeDateTimeFormat, CultureInfo.InvariantCulture);

				// "-0530" gives -5 hours and -30 minutes, and subtracting them moves the time
				// forward to UTC. ParseExact yields an Unspecified kind, which ToLocalTime treats
				// as UTC.
				int hoursFromGMT = sign*int.Parse(timeZoneString.Substring(0,2));
				int minutesFromGMT = sign*int.Parse(timeZoneString.Substring(2,2));

				//shift the time to UTC
				dt = dt.AddHours(- hoursFromGMT);
				dt = dt.AddMinutes(-minutesFromGMT);
				//convert to the local time
				dt = dt.ToLocalTime();
			}
			catch 
			{
			}

			return dt;
		}
	}
}
