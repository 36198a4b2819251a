/*
 * Converts between .NET values and their byte or text forms using static helpers that share no
 * state. Text is written as UTF-16 big-endian behind an FE FF marker, or handed to
 * EditorInvoker.SaveBitmap. RemoveWindow reverses this by inspecting the first two bytes. Numbers
 * are parsed from ASCII digits. Dates are formatted with a signed UTC offset taken from
 * FormTree.DisconnectAssistant, and HideAssistant parses that form back into local time.
 */
using System;
using System.Text;
using System.Globalization;

using GARSALIX.Components.PDF4NET.Core.Encodings;



namespace GARSALIX.Components.PDF4NET.Win
{
	class MemoryTable
	{
		public MemoryTable()
		{}
		#region String Methods
		
		/// <summary>
		/// Returns null for null text. The UTF-16 path needs two bytes per character plus the two
		/// marker bytes, so "AB" becomes six bytes: FE FF 00 41 00 42.
		/// </summary>
		internal static byte[] DisconnectAssistant(string text)
		{
			byte[] bytes = null;
			
			if (text != null)
			{
				if (PDFEncoding.PublishIcon(text))
				{
					bytes = new byte[text.Length * 2 + 2];
					
					//Next 2 bytes have to be (FE,FF)
					bytes[0] = (byte) 254;
					bytes[1] = (byte) 255;
					
					//Writing chars to output buffer
					Encoding.BigEndianUnicode.GetBytes(text, 0, text.Length, bytes, 2);
				}
				else
				{
					bytes = EditorInvoker.SaveBitmap.NavigateTreeNode(text);
				}
			}
			return bytes;
		}
		
		/// <summary>
		/// Returns "" when data is null or length is 0 or less. An FE FF start decodes the
		/// remaining length-2 bytes as big-endian UTF-16, and FF FE decodes them as little-endian
		/// UTF-16. Any other start, or a range running past the array end, goes to
		/// EditorInvoker.SaveBitmap.TestIcon unchanged.
		/// </summary>
		internal static string RemoveWindow(byte[] data, int offset, int length)
		{
			if (data != null)
			{
				if (length > 0)
				{
					if (data.Length >= offset + length)
					{
						// Makes sure both marker bytes exist before comparing them.
						if (offset + 1 < data.Length)
						{
							if ((data[offset] == (byte) (254)) && (data[offset + 1] == (byte) (255)))
							{
								return Encoding.BigEndianUnicode.GetString(data, (offset + 2), (length - 2));
							}
							else if ((data[offset] == (byte) (255)) && (data[offset + 1] == (byte) (254)))
							{
								return Encoding.Unicode.GetString(data, (offset + 2), (length - 2));
							}
						}
						return EditorInvoker.SaveBitmap.TestIcon(data, offset, length);
					}
					else
					{
						return EditorInvoker.SaveBitmap.TestIcon(data, offset, length);
					}
				}
			}
			return "";
		}
		#endregion
		
		/// <summary>
		/// Writes one formatted item per byte between an opening and a closing string. Null or
		/// empty data yields just those two strings.
		/// </summary>
		internal static string UnregisterSolution(byte[] data)
		{
			StringBuilder builder = new StringBuilder();
			builder.Append(TextFileType.RemoveWindow(23284));
			
			if (data != null)
			{
				for (int i = 0; i < data.Length; ++i)
				{
					builder.AppendFormat(CultureInfo.InvariantCulture, TextFileType.RemoveWindow(70911), data[i]);
				}
			}
			
			builder.Append(TextFileType.RemoveWindow(23287));
			
			return builder.ToString();
		}

		#region Double Methods
		
		internal static double ReduceGroup(byte[] data)
		{
			return ReduceGroup(data, 0, data.Length);
		}
		
		/// <summary>
		/// Scans from the last byte back to the first. Digits add digit*scale, with scale growing
		/// tenfold each time. Bytes other than digits, '.', '+' and '-' are skipped. Example
		/// "-12.5": '5' gives 5; '.' gives 0.5 and resets scale; '2' gives 2.5; '1' gives 12.5; '-'
		/// gives -12.5.
		/// </summary>
		internal static double ReduceGroup(byte[] data, int offset, int length)
		{
			double result = 0.0;
			double scale = 1.0;
			bool signSeen = false;
			for (int i = offset + length - 1; i >= offset; --i)
				switch (data[i])
				{
					
					// hex 30 - 39 decimal
					case (byte) 48: 
					case (byte) 49: 
					case (byte) 50: 
					case (byte) 51: 
					case (byte) 52: 
					case (byte) 53: 
					case (byte) 54: 
					case (byte) 55: 
					case (byte) 56: 
					case (byte) 57: 
						result += (data[i] - '\x30') * scale;
						scale *= 10;
						break;
					
					// hex 2E decimal
					case (byte) 46: 
						// Dividing by the current scale moves every digit read so far behind the
						// point. With several points, only the leftmost one sets the final integer
						// part.
						result /= scale;
						scale = 1.0;
						break;
					
					// hex 2B
					case (byte) 43: 
						signSeen = true;
						break;
					
					// hex 2D
					case (byte) 45: 
						// Only the sign nearest the end of the text counts: in "-+5" the '+' is
						// met first, so the '-' is ignored and the result is 5.
						if (!signSeen)
							result = - result;
						
						signSeen = true;
						break;
					
					// default: other chars ignored
					default: 
						break;
					
				}
			
			return result;
		}
		#endregion
		#region Date Methods
		
		/// <summary>
		/// DateTime.MinValue is treated as "no date" and replaced by the current local time. The
		/// sign comes from Ticks because Hours and Minutes are both negative for a negative offset
		/// and are then made positive. Example: an offset of -05:30 gives hours 5, minutes 30 and
		/// the negative sign string.
		/// </summary>
		internal static string FindMenu(System.DateTime date)
		{
			// If default value supplied instead of actual value, use current date.
			if (date == System.DateTime.MinValue)
			{
				date = System.DateTime.Now;
			}
			
			// Format the date and time.
			string text = date.ToString(TextFileType.RemoveWindow(407339), CultureInfo.InvariantCulture);
			
			// Calculate offset from UTC expressed as hours and minutes.
			TimeSpan utcOffset = FormTree.DisconnectAssistant(date);
			string sign = utcOffset.Ticks < 0L?TextFileType.RemoveWindow(32785): TextFileType.RemoveWindow(25138);
			int hours = utcOffset.Hours < 0?- utcOffset.Hours: utcOffset.Hours;
			int minutes = utcOffset.Minutes < 0?- utcOffset.Minutes: utcOffset.Minutes;
			text += sign + hours.ToString(TextFileType.RemoveWindow(32893), CultureInfo.InvariantCulture) + TextFileType.RemoveWindow(407378) + minutes.ToString(TextFileType.RemoveWindow(32893), CultureInfo.InvariantCulture);
			
			return text;
		}
		
		/// <summary>
		/// Same offset handling as FindMenu, but with a prefix string, a different date format and
		/// a separator after both hours and minutes. The date's ToString call passes no culture, so
		/// the current culture applies.
		/// </summary>
		internal static string GenerateStub(System.DateTime date)
		{
			// If default value supplied instead of actual value, use current date.
			if (date == System.DateTime.MinValue)
			{
				date = System.DateTime.Now;
			}
			
			// Format the date and time with its prefix. Time zone always included
			string text = TextFileType.RemoveWindow(407381) + date.ToString(TextFileType.RemoveWindow(407386));
			
			// Calculate offset from UTC expressed as hours and minutes.
			TimeSpan utcOffset = FormTree.DisconnectAssistant(date);
			string sign = utcOffset.Ticks < 0L?TextFileType.RemoveWindow(32785): TextFileType.RemoveWindow(25138);
			int hours = utcOffset.Hours < 0?- utcOffset.Hours: utcOffset.Hours;
			int minutes = utcOffset.Minutes < 0?- utcOffset.Minutes: utcOffset.Minutes;
			text += sign + hours.ToString(TextFileType.RemoveWindow(32893), CultureInfo.InvariantCulture) + TextFileType.RemoveWindow(89387) + minutes.ToString(TextFileType.RemoveWindow(32893), CultureInfo.InvariantCulture) + TextFileType.RemoveWindow(89387);
			
			return text;
		}
		
		/// <summary>
		/// Returns DateTime.MinValue for null or empty text. The text is split at the first '+',
		/// '-' or 'Z'. When the zone does not start with the string checked below, its first
		/// character is read as the sign and the separators are stripped. Otherwise a default zone
		/// string is used.
		/// </summary>
		internal static DateTime HideAssistant(string text)
		{
			DateTime result = DateTime.MinValue;
			
			if ((text != "") && (text != null))
			{
				// Remove the prefix, if it exists.
				if (text.StartsWith(TextFileType.RemoveWindow(407381)))
				{
					// Drops the first two characters once the prefix string is found.
					text = text.Substring(2);
				}
				
				int zoneIndex = text.IndexOfAny(new char [] {'+', '-', 'Z'});
				
				string zone = "";
				if (zoneIndex != -1)
				{
					zone = text.Substring(zoneIndex);
					text = text.Substring(0, zoneIndex);
				}
				
				int sign = 1;
				if (zone.Length > 0 && !zone.StartsWith(TextFileType.RemoveWindow(72441)))
				{
					if (zone.StartsWith(TextFileType.RemoveWindow(32785)))
						sign = -1;
					zone = zone.Substring(1);
					zone = zone.Replace(TextFileType.RemoveWindow(89387), "");
				}
				else
				{
					zone = TextFileType.RemoveWindow(32898);
				}
				// If the date parses but the zone digits do not, the exception is swallowed and
				// the result is the parsed, unadjusted time rather than MinValue.
				try
				{
					result = DateTime.ParseExact(text, TextFileType.RemoveWindow(407386), null);
					
					// The zone holds two hour digits after sign and separators are removed,
					// optionally followed by two minute digits.
					int hours = sign * int.Parse(zone.Substring(0, 2));
					// Example: zone "-05:30" becomes "0530" with sign -1, giving hours -5 and
					// minutes -30. Adding back 5 hours and 30 minutes turns the parsed time into
					// UTC. ToLocalTime treats the Unspecified result of ParseExact as UTC, which
					// is why the offset must be removed first.
					int minutes = zone.Length >= 4 ? sign * int.Parse(zone.Substring(2, 2)) : 0;
					result = result.AddHours(-hours);
					result = result.AddMinutes(-minutes);
					result = result.ToLocalTime();
				}
				catch
				{
				}
			}
			
			return result;
		}
		#endregion
	}
}
