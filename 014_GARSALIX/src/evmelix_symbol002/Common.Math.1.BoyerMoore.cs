/*
 * Finds the first occurrence of a byte pattern in a byte array with a Boyer-Moore-style search. A
 * bad-character skip table is built once per call from the pattern. Matching compares from the
 * pattern's last byte backwards, and each mismatch shifts the window right.
 */
namespace evmelix_symbol002
{
	internal class BoyerMoore
	{
		public BoyerMoore()
		{
		}

		public static int IndexOf(byte[] pattern, byte[] text)
		{
			int textPos;
			int patternPos;
			// The table covers all 256 byte values, so any text byte indexes it directly.
			int[] skipTable = BuildSkipTable(pattern);
			int patternLength = pattern.Length;
			int textLength = text.Length;
			if (patternLength > textLength)
			{
				return -1;
			}
			textPos = patternLength;
			patternPos = textPos;
			for (;;)
			{
				if (text[textPos - 1] == pattern[patternPos - 1])
				{
					textPos--;
					patternPos--;
				}
				else
				{
					// The shift is the larger of the bad-character skip and the count of bytes
					// checked so far, which is at least 1, so the search always advances. Example:
					// for pattern "ab" and text "xab", the first compare of 'a' with 'b' shifts
					// textPos from 2 to 3, and matching back down then returns 1.
					if (patternLength - patternPos + 1 > skipTable[(int)text[textPos - 1]])
					{
						textPos += patternLength - patternPos + 1;
					}
					else
					{
						textPos += skipTable[(int)text[textPos - 1]];
					}
					patternPos = patternLength;
				}
				if (patternPos < 1)
				{
					break;
				}
				if (textPos > textLength)
				{
					break;
				}
			}
			// After a full match, textPos has been stepped back to the 0-based start of the match.
			if (textPos >= textLength)
			{
				return -1;
			}
			return textPos;
		}

		private static int[] BuildSkipTable(byte[] pattern)
		{
			// Bytes absent from the pattern keep the full pattern length as their skip.
			int[] table = new int[256];
			for (int i = 0; i < 256; i++)
			{
				table[i] = pattern.Length;
			}
			// Later positions overwrite earlier ones, so each byte keeps the distance from its
			// last occurrence to the pattern's end, and the final byte gets 0.
			for (int j = 1; j <= pattern.Length; j++)
			{
				table[(int)pattern[j - 1]] = pattern.Length - j;
			}
			return table;
		}
	}
}
