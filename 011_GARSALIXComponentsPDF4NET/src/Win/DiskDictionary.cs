/*
 * Fixed-length bit set stored in 32-bit words: bit i lives in word i >> 5 at position i & 31, so
 * setting, testing and flipping a bit each touch one word. The word count is fixed when the set is
 * constructed. Reverse swaps in a new array, and ToArray returns whatever array is current at the
 * time of the call.
 */
using System;
using System.Text;

namespace GARSALIX.Components.PDF4NET.Win
{
    /// <summary>
	/// A fixed-size array of bits packed into integers.
	/// </summary>
	sealed class DiskDictionary
	{
		internal int[] bits;
		internal int size;
		internal DiskDictionary(int size)
		{
			if (size < 1)
			{
				throw new ArgumentException("Size must be at least 1");
			}
			this.size = size;
			this.bits = MakeArray(size);
		}
		internal int Size()
		{
			return size;
		}

		/// <summary>
		/// See whether a bit in the vector is on
		/// </summary>
		/// <param name="bit"></param>
		/// <returns></returns>
		internal bool IsBitSet(int bit)
		{
			// Example: bit 37 is tested in word 1 against the mask 1 << 5.
			return (bits[bit >> 5] & (1 << (bit & 0x1F))) != 0;
		}

		/// <summary>
		/// Set a bit in the vector
		/// </summary>
		/// <param name="bit"></param>
		internal void SetBit(int bit)
		{
			{
				bits[bit >> 5] |= (1 << (bit & 0x1F));
			}
		}
		internal void FlipBit(int bit)
		{
			bits[bit >> 5] ^= 1 << (bit & 0x1F);
		}
		internal void SetBulk(int i, int newBits)
		{
			bits[i >> 5] = newBits;
		}
		internal void Clear()
		{
			int max = bits.Length;
			for (int i = 0; i < max; i++)
			{
				bits[i] = 0;
			}
		}
		/// <summary>
		/// Checks that every bit in the half-open range [start, end) equals value, and throws
		/// ArgumentException when end is before start; an empty range counts as true. Example:
		/// start 3 and end 40 check bits 3 to 31 of word 0 and bits 0 to 7 of word 1.
		/// </summary>
		internal bool IsRange(int start, int end, bool value)
		{
			if (end < start)
			{
				throw new ArgumentException();
			}
			if (end == start)
			{
				return true;
			}
			end--;
			int firstInt = start >> 5;
			int lastInt = end >> 5;
			for (int i = firstInt; i <= lastInt; i++)
			{
				int firstBit = i > firstInt ? 0 : start & 0x1F;
				int lastBit = i < lastInt ? 31 : end & 0x1F;
				int mask;
				if (firstBit == 0 && lastBit == 31)
				{
					// The range covers the whole word, so the mask is all ones and is not built
					// bit by bit.
					mask = unchecked((int)0xFFFFFFFF);
				}
				else
				{
					mask = 0;
					for (int j = firstBit; j <= lastBit; j++)
					{
						mask |= 1 << j;
					}
				}
				if ((bits[i] & mask) != (value ? mask : 0))
				{
					return false;
				}
			}
			return true;
		}

		internal int[] ToArray()
		{
			return bits;
		}
		internal void Reverse()
		{
			// Bit i of the result takes old bit size - 1 - i; bits at or past size stay zero in
			// the new array.
			int[] newBits = new int[bits.Length];
			int size = this.size;
			for (int i = 0; i < size; i++)
			{
				if (IsBitSet(size - i - 1))
				{
					newBits[i >> 5] |= 1 << (i & 0x1F);
				}
            }
			bits = newBits;
		}
		private static int[] MakeArray(int size)
		{
			// Rounds up to whole words: size 33 needs 2 words, and size 32 needs 1.
			int arraySize = size >> 5;
			if ((size & 0x1F) != 0)
			{
				arraySize++;
			}
			return new int[arraySize];
		}
		public override string ToString()
		{
			StringBuilder result = new StringBuilder(size);
			for (int i = 0; i < size; i++)
			{
				// A space goes before every group of eight bits, including the first group.
				if ((i & 0x07) == 0)
				{
					result.Append(' ');
				}
				result.Append(IsBitSet(i) ? 'X' : '.');
			}
			return result.ToString();
		}
	}
}
