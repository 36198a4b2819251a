/*
 * Static byte and string helpers for PDF-style parsing and writing. The whitespace and delimiter
 * tests feed ListBuilder, which escapes name characters as #XX; QuoteAssistant turns those back
 * into characters. The rest search, compare and fill byte arrays, make random keys and strings,
 * and map names to enum members.
 */
using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Graphics.Text;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using System.Security.Cryptography;
namespace GARSALIX.Components.PDF4NET.Win
{
	internal class MemoryOptions
	{
		
		private MemoryOptions()
		{
		}
		private static string alphanumericChars = "ABCDEFGHIJKLMNOPQRSTUVWXYZabcdefghijklmnopqrstuvwxyz0123456789";
		
		// finds first match of byte[] p in byte[] searchIn
		// uses Boyer-Moore-Horspool algorithm
		internal static int DisablePackage(byte[] searchIn, int start_index, byte[] p)
		{
			int i = 0;
			byte[] shift_table = new byte[256];
			for (i = 0; i < p.Length; i++)
			{
				// Each pattern byte maps to its distance from the last position; a repeated byte
				// keeps its rightmost distance, and bytes absent from the pattern stay 0.
				shift_table[p[i]] = (byte) (p.Length - i - 1);
			}
			
			i = start_index;
			while (i <= searchIn.Length - p.Length)
			{
				int j = p.Length - 1;
				// Compares from the pattern's end, so an empty pattern matches at once and
				// start_index is returned.
				while (j >= 0 && p[j] == searchIn[i + j])
					j--;
				
				if (j < 0)
					return i;
				
				// Example: pattern "ab" (a=1, b=0) mismatching at j=1 on a text byte 'x' gives 0 -
				// 2 + 1 + 1 = 0, so Max moves one byte.
				i += System.Math.Max(shift_table[searchIn[i + j]] - p.Length + 1 + j, 1);
			}
			return - 1;
		}
		
		internal static bool ConnectBuilder(byte[] array1, int start1, byte[] array2, int start2, int length)
		{
			bool result = true;
			for (int i = 0; i < length; i++)
			{
				if (array1[start1 + i] != array2[start2 + i])
				{
					result = false;
					break;
				}
			}
			return result;
		}
		
		internal static bool FindConnection(int b)
		{
			// ASCII NUL, tab, line feed, form feed, carriage return and space, the PDF whitespace
			// set.
			if (b == 0 || b == 9 || b == 10 || b == 12 || b == 13 || b == 32)
				return true;

			return false;
		}
		
		internal static bool ReduceStore(int value)
		{
			switch (value)
			{
				
				// ASCII ( ) < > [ ] { } and /, the PDF delimiter set.
				case 40: 
				case 41: 
				case 60: 
				case 62: 
				case 91: 
				case 93: 
				case 123: 
				case 125: 
				case 47: 
					return true;
				
				default: 
					return false;
				
			}
		}
		
		internal static string ListBuilder(string s)
		{
			return ListBuilder(s, false);
		}
		
		internal static string ListBuilder(string s, bool part)
		{
			
			// With part set, the output begins with "/" and s[0] is skipped, so s is taken to
			// start with its own slash.
			System.Text.StringBuilder sb = new System.Text.StringBuilder((part)?"/":"");
			
			int idx = (part)?1:0;
			
			for (; idx < s.Length; idx++)
			{
				// Delimiters, whitespace, non-ASCII characters, '#' and '%' become # plus two hex
				// digits, so "A B" gives "A#20B".
				if (ReduceStore(s[idx]) || FindConnection(s[idx]) || s[idx] > 127 || s[idx] == '#' || s[idx] == '%')
				{
					sb.AppendFormat(System.Globalization.CultureInfo.InvariantCulture, "#{0:X2}", (byte) s[idx]);
				}
				else
				{
					sb.Append(s[idx]);
				}
			}
			return sb.ToString();
		}
		
		internal static string QuoteAssistant(string s)
		{
			if (s == null)
				return "";
			
			System.Text.StringBuilder sb = new System.Text.StringBuilder();
			
			for (int idx = 0; idx < s.Length; idx++)
			{
				// '#' is decoded only when two characters follow it and is otherwise kept as is;
				// non-hex digits make Int32.Parse throw FormatException.
				if (s[idx] == '#' && idx + 2 < s.Length)
				{
					int code = System.Int32.Parse(s.Substring(idx + 1, 2), System.Globalization.NumberStyles.HexNumber);
					sb.Append((char) code);
					idx += 2;
				}
				else
				{
					sb.Append(s[idx]);
				}
			}
			return sb.ToString();
		}
		
		internal static void PrintQueue(byte[] array, byte value)
		{
			
			int block = 32;
			int index = 0;
			// The first 32 bytes are set one by one, then bytes already filled are copied forward
			// in doubling blocks: for 100 bytes, 32 are copied to index 32, then 36 to index 64.
			int length = System.Math.Min(block, array.Length);
			
			while (index < length)
				array[index++] = value;
			
			length = array.Length;
			
			while (index < length)
			{
				System.Buffer.BlockCopy(array, 0, array, index, System.Math.Min(block, length - index));
				index += block;
				block *= 2;
			}
		}
		
		internal static byte[] ConnectTemplate(int size)
		{
			byte[] keyBytes = new byte[size];
			using (RandomNumberGenerator rng = RandomNumberGenerator.Create())
			{
				rng.GetBytes(keyBytes);
			}
			return keyBytes;
		}
		
		internal static string ConnectForm(int count)
		{
			// Uses a seeded System.Random rather than the generator in ConnectTemplate; each
			// character is drawn from the 62 in alphanumericChars.
			Random random = new Random((int) (System.GC.GetTotalMemory(false) + System.DateTime.Now.Ticks + System.Environment.TickCount));
			System.Text.StringBuilder builder = new System.Text.StringBuilder();
			for (int i = 0; i < count; i++)
			{
				builder.Append(alphanumericChars[random.Next(62)]);
			}
			
			return builder.ToString();
		}
		
		internal static T ExtractPackage<T>(string s, T defval)
		{
			T enumval = defval;
			
			// The first character, such as a leading '/', is dropped. IsDefined matches names
			// case-sensitively, so only exact member names replace defval, and strings of one
			// character or fewer return defval.
			if (s.Length > 1)
			{
				s = s.Substring(1);
				if (System.Enum.IsDefined(typeof(T), s))
					enumval = (T) (System.Enum.Parse(typeof(T), s, true));
			}
			return enumval;
		}
	}
}
