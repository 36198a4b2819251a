/*
 * A fixed-size bit set stored in 32-bit ints, with bit i at position i & 31 of word i >> 5, lowest
 * bit first. Bits can be read, set, flipped or written a whole word at a time, and the set can be
 * checked over a range or reversed.
 */
using System;
using System.Text;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal sealed class BitList
	{
		internal int[] bits;
		internal int size;
		internal BitList(int size)
		{
			if (size < 1)
			{
				throw new ArgumentException("Array size must be greater than 1.");
			}
			this.size = size;
			this.bits = BitList.MakeArray(size);
		}
		internal int GetSize()
		{
			return this.size;
		}
		internal bool Get(int index)
		{
			return (this.bits[index >> 5] & 1 << (index & 31)) != 0;
		}
		internal void Set(int index)
		{
			this.bits[index >> 5] |= 1 << (index & 31);
		}
		internal void Flip(int index)
		{
			this.bits[index >> 5] ^= 1 << (index & 31);
		}
		/// <summary>
		/// Overwrites the whole 32-bit word containing index, so index is expected at a word start
		/// such as 0, 32 or 64.
		/// </summary>
		internal void SetBulk(int index, int newBits)
		{
			this.bits[index >> 5] = newBits;
		}
		internal void Clear()
		{
			int length = this.bits.Length;
			for (int i = 0; i < length; i++)
			{
				this.bits[i] = 0;
			}
		}
		/// <summary>
		/// Checks the half-open range from start to end. For example, start 3 and end 8 build mask
		/// 0xF8 on word 0, and those bits must be all set or all clear to match value.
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
				int firstBit = (i == firstInt) ? (start & 31) : 0;
				int lastBit = (i == lastInt) ? (end & 31) : 31;
				int mask;
				if (firstBit == 0 && lastBit == 31)
				{
					mask = -1;
				}
				else
				{
					mask = 0;
					for (int j = firstBit; j <= lastBit; j++)
					{
						mask |= 1 << j;
					}
				}
				if ((this.bits[i] & mask) != (value ? mask : 0))
				{
					return false;
				}
			}
			return true;
		}
		internal int[] GetBitArray()
		{
			return this.bits;
		}
		/// <summary>
		/// Mirrors the first size bits, so bit j of the new array is old bit size - 1 - j; bits
		/// above size end up clear.
		/// </summary>
		internal void Reverse()
		{
			int[] reversed = new int[this.bits.Length];
			for (int i = this.size, j = 0; j < i; j++)
			{
				if (this.Get(i - j - 1))
				{
					reversed[j >> 5] |= 1 << (j & 31);
				}
			}
			this.bits = reversed;
		}
		private static int[] MakeArray(int size)
		{
			// Rounds up to whole ints, so 33 bits need 2.
			int length = size >> 5;
			if ((size & 31) != 0)
			{
				length++;
			}
			return new int[length];
		}
		public string ToDisplayString()
		{
			StringBuilder stringBuilder = new StringBuilder(this.size);
			for (int i = 0; i < this.size; i++)
			{
				if ((i & 7) == 0)
				{
					// A space precedes each group of eight bits.
					stringBuilder.Append(' ');
				}
				stringBuilder.Append(this.Get(i) ? 'X' : '.');
			}
			return stringBuilder.ToString();
		}
	}
}
