/*
 * Finds where one byte array first occurs inside another, or -1. A 256-entry skip table is built
 * from the pattern. The window is then compared right to left and slid forward by the larger of
 * the table value and the matched count plus one.
 */
using System;

namespace pdf4net_symbol000051
{
	internal class pdf4net_symbol00001
	{
		public pdf4net_symbol00001()
		{
		}

		/// <summary>
		/// http://www.codecodex.com/wiki/Boyer-Moore_Search
		/// </summary>
		/// <param name="pattern">To search for</param>
		/// <param name="buffer">To search within</param>
		/// <returns>Char position of first match or -1 (not found)</returns>
		public static int bqi(byte[] pattern, byte[] buffer) 
		{ 
			int i,j,k, m; 
			int[] delta = BuildShiftTable(pattern); 
  
			k = pattern.Length; 
			m = buffer.Length; 

			if (k > m)
			{
				return -1;
			}
  
			// i and j are 1-based window-end and pattern positions; once j reaches 0, i is the
			// 0-based start of the match.
			i=k; 
			j=i; 
  
			do 
			{ 
				if (buffer[i-1] == pattern[j-1]) 
				{ 
					i--; 
					j--; 
				} 
				else 
				{ 
					if (k - j + 1 > delta[buffer[i-1]]) 
					{ 
						i+= k - j + 1; 
					} 
					else 
					{ 
						i+= delta[buffer[i-1]]; 
					} 
					j = k; 
				} 
			} 
			while(j >= 1 && i <= m); 
  
			if (i >= m) 
			{ 
				return -1; 
			} 
			else 
			{ 
				return i; 
			} 
		} 
 
		private static int[] BuildShiftTable(byte[] pattern) 
		{ 
			int[] table = new int[256]; 
			for (int g = 0; g < 256; g++) 
			{ 
				table[g] = pattern.Length; 
			} 
			// For pattern "abc": a=2, b=1, c=0, and every other byte keeps 3.
			for (int h = 1; h <= pattern.Length; h++) 
			{ 
				table[(int)(pattern[h-1])] = pattern.Length - h; 
			} 
			return table; 
		}
	}
}
