/*
 * Finds a byte pattern in a byte array by comparing right to left and skipping ahead with a
 * bad-character shift table. It returns the start index of the last occurrence, or -1 if there is
 * none. After each match the scan restarts one byte past the match start, so overlapping matches
 * are also found.
 */
using System.Collections.Generic;

namespace CMapMapping
{
	internal class SequenceSearcher
	{
		public SequenceSearcher()
		{
		}

		/// <summary>
		/// Example: pattern "ab" in "xab". The first window's 'a' mismatches the pattern's 'b' and
		/// the window shifts by 1. The next window matches, so 1 is returned.
		/// </summary>
		public static int Search(byte[] pattern, byte[] data)
		{
			int[] shifts = SequenceSearcher.BuildShiftTable(pattern);
			int patternLength = pattern.Length;
			int dataLength = data.Length;
			int dataIndex = patternLength;
			int patternIndex = dataIndex;
			List<int> matches = new List<int>();
			while (true)
			{
				while (patternIndex >= 1 && dataIndex <= dataLength)
				{
					if (data[dataIndex - 1] == pattern[patternIndex - 1])
					{
						dataIndex--;
						patternIndex--;
					}
					else
					{
						// The shift is the larger of the compared suffix length plus one and the
						// table entry, so a table entry of 0 still moves forward.
						if (patternLength - patternIndex + 1 > shifts[data[dataIndex - 1]])
						{
							dataIndex += patternLength - patternIndex + 1;
						}
						else
						{
							dataIndex += shifts[data[dataIndex - 1]];
						}
						patternIndex = patternLength;
					}
				}
				if (dataIndex >= dataLength)
				{
					break;
				}
				matches.Add(dataIndex);
				patternIndex = patternLength;
				dataIndex = dataIndex + patternLength + 1;
			}
			if (matches.Count > 0)
			{
				return matches[matches.Count - 1];
			}
			return -1;
		}

		/// <summary>
		/// Bytes absent from the pattern shift by the full pattern length. Every other byte shifts
		/// by its last occurrence's distance from the pattern end, so the final byte maps to 0.
		/// </summary>
		private static int[] BuildShiftTable(byte[] pattern)
		{
			int[] array = new int[256];
			for (int i = 0; i < 256; i++)
			{
				array[i] = pattern.Length;
			}
			for (int j = 1; j <= pattern.Length; j++)
			{
				array[pattern[j - 1]] = pattern.Length - j;
			}
			return array;
		}
	}
}
