namespace App.PdfUtilities
{
	using System;
	using System.Globalization;
	using System.Security;
	using System.Security.Cryptography;
	using System.Text;

	internal class PdfTokenHelper
	{
		// Methods
		private PdfTokenHelper()
		{
		}

		/// <summary>
		/// Boyer–Moore–Horspool style search; it returns the first index of pattern at or after
		/// startIndex, or -1 if none.
		/// </summary>
		internal static int IndexOfBytes(byte[] data, int startIndex, byte[] pattern)
		{
			int index = startIndex;
			byte[] buffer = new byte[0x100];
			int num2 = 0;
			while (num2 < pattern.Length)
			{
				// The skip table maps each pattern byte to its distance from the last position,
				// with the last occurrence winning. Bytes not in the pattern keep 0.
				buffer[pattern[num2]] = (byte)((pattern.Length - num2) - 1);
				num2++;
			}
			index = startIndex;
			while (index <= (data.Length - pattern.Length))
			{
				int num3;
				for (num3 = pattern.Length - 1; num3 >= 0; num3--)
				{
					if (pattern[num3] != data[index + num3])
					{
						break;
					}
				}
				if (num3 < 0)
				{
					return index;
				}
				// The shift is at least 1, so the scan always moves forward.
				index += Math.Max((buffer[data[index + num3]] - pattern.Length) + 1 + num3, 1);
			}
			return -1;
		}

		internal static bool BytesEqualAt(byte[] first, int firstOffset, byte[] second, int secondOffset, int count)
		{
			bool flag = true;
			for (int i = 0; i < count; i++)
			{
				if (first[firstOffset + i] != second[secondOffset + i])
				{
					return false;
				}
			}
			return flag;
		}

		/// <summary>
		/// These are the PDF whitespace bytes: NUL, tab, LF, form feed, CR and space.
		/// </summary>
		internal static bool IsPdfWhiteSpace(int value)
		{
			switch (value)
			{
				case 0:
				case 9:
				case 10:
				case 12:
				case 13:
				case 0x20:
					{
						return true;
					}
			}
			return false;
		}

		internal static bool IsPdfDelimiter(int value)
		{
			return (((((((value == 40) || (value == 0x29)) || (value == 60)) || (value == 0x3e)) || (value == 0x5b)) || (value == 0x5d)) || (value == 0x7b)) || (value == 0x7d) || (value == 0x2f);
		}

		internal static string EscapeName(string name)
		{
			return EscapeNameWithSlash(name, false);
		}

		internal static string EscapeNameWithSlash(string name, bool withSlash)
		{
			bool flag = withSlash;
			StringBuilder builder = new StringBuilder(withSlash ? "/" : "");
			for (int i = flag ? 1 : 0; i < name.Length; i++)
			{
				// Delimiters, whitespace, non-ASCII, '#' and '%' are written as #XX hex.
				// Characters above 0xFF keep only their low byte.
				if (!IsPdfDelimiter(name[i]) && (!IsPdfWhiteSpace(name[i]) && ((name[i] <= 0x7f) && (name[i] != '#'))) && (name[i] != '%'))
				{
					builder.Append(name[i]);
				}
				else
				{
					// With withSlash true, the first character is skipped, since a leading slash
					// is written at the start of the output.
					builder.AppendFormat(CultureInfo.InvariantCulture, "#{0:X2}", new object[] { (byte)name[i] });
				}
			}
			return builder.ToString();
		}

		internal static string UnescapeName(string name)
		{
			if (name == null)
			{
				return "";
			}
			StringBuilder builder = new StringBuilder();
			for (int i = 0; i < name.Length; i++)
			{
				if (name[i] == '#')
				{
					// Every '#' must be followed by two hex digits.
					int num3 = int.Parse(name.Substring(i + 1, 2), NumberStyles.HexNumber);
					builder.Append((char)num3);
					i += 2;
				}
				else
				{
					builder.Append(name[i]);
				}
			}
			return builder.ToString();
		}

		/// <summary>
		/// Fills 32 bytes one at a time, then copies the filled prefix onto itself with doubling
		/// sizes, e.g. 32, 64, 128 bytes.
		/// </summary>
		internal static void FillWithPattern(byte[] buffer, byte value)
		{
			int count = 0x20;
			int index = 0;
			int num3 = Math.Min(0x20, buffer.Length);
			while (index < num3)
			{
				buffer[index++] = value;
			}
			num3 = buffer.Length;
			while (index < num3)
			{
				Buffer.BlockCopy(buffer, 0, buffer, index, Math.Min(count, num3 - index));
				index += count;
				count *= 2;
			}
		}

		internal static byte[] CreateRandomBytes(int length)
		{
			byte[] buffer = new byte[length];
			using (RNGCryptoServiceProvider generator = new RNGCryptoServiceProvider())
			{
				generator.GetBytes(buffer);
			}
			return buffer;
		}

		internal static T ParseNameEnum<T>(string name, T defaultValue)
		{
			T local = defaultValue;
			// The first character (the slash) is dropped. IsDefined matches case-sensitively, so
			// the ignoreCase flag on Parse changes nothing.
			if (name.Length > 1)
			{
				name = name.Substring(1);
				if (Enum.IsDefined(typeof(T), name))
				{
                    local = (T)Enum.Parse(typeof(T), name, true);
				}
			}
			return local;
		}
	}
}
