using System;
using System.Text;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// implements a simple bit array.
	/// </summary>
	internal sealed class ToolbarDesigner
	{
		// ReSharper disable InconsistentNaming

		internal int[] lastHandler;
		internal int managerMap;
		
		// ReSharper restore InconsistentNaming

		internal ToolbarDesigner(int size)
		{
			if (size < 1)
			{
				throw new ArgumentException(TreeNodeStack.SortEmulator(28777));
			}
			// Bits are packed 32 per int, low bit first; managerMap keeps the logical length,
			// which may be less than the array capacity.
			managerMap = size;
		    this.lastHandler = MakeArray(size);
		}

		internal int FindProject()
		{
			return managerMap;
		}

		internal bool ToggleFunction(int index)
		{
			return (this.lastHandler[index >> 5] & (1 << (index & 0x1f))) != 0;
		}

		internal void SaveConfig(int index)
		{
		    this.lastHandler[index >> 5] |= 1 << (index & 0x1f);
		}

        internal void AddBuilder(int index)
        {
            this.lastHandler[index >> 5] ^= 1 << (index & 0x1f);
        }

        internal void CleanMemory(int index, int value)
        {
            // Overwrites a whole 32-bit word, not one bit; index only selects the word.
            this.lastHandler[index >> 5] = value;
        }

		internal void ReduceFunction()
		{
            int size = lastHandler.Length;
			for (int i = 0; i < size; i++)
			{
                lastHandler[i] = 0;
			}
		}

		internal bool EditPath(int start, int end, bool value)
		{
		    if (end < start) 
			{
				throw new ArgumentException();
			}
			if (end == start) 
			{
				return true; // empty range matches
			}
			// The range is half-open [start, end); end is made inclusive so the last word's mask
			// ends on a real bit.
			end--; // will be easier to treat this as the last actually set bit -- inclusive
			int firstInt = start >> 5;
			int lastInt = end >> 5;
			for (int i = firstInt; i <= lastInt; i++) 
			{
				int firstBit = i > firstInt ? 0 : start & 0x1F;
				int lastBit = i < lastInt ? 31 : end & 0x1F;
				int mask;
				if (firstBit == 0 && lastBit == 31) 
				{
					// A full word uses -1 because building 1 << 31 in the loop covers the same
					// bits more slowly.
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

				// Return false if we're looking for 1s and the masked bits[i] isn't all 1s (that is,
				// equals the mask, or we're looking for 0s and the masked portion is not all 0s
				if ((this.lastHandler[i] & mask) != (value ? mask : 0)) 
				{
					return false;
				}
			}
			return true;
		}

		internal int[] UncheckAspect()
		{
		    return lastHandler;
		}

		internal void CleanProcess()
		{
            // Reverses the order of the bits.
            var newBits = new int[lastHandler.Length];
            // Only the logical bits are reversed: bit size-1 becomes bit 0. Padding bits in the
            // last word end up zero.
            for (int i = managerMap, j = 0; j < i; j++)
            {
                if (this.ToggleFunction(i - j - 1))
                {
                    newBits[j >> 5] |= 1 << (j & 0x1F);
                }
            }
            this.lastHandler = newBits;
		}

		private static int[] MakeArray(int size)
		{
			int arraySize = size >> 5;
			// Rounds up to whole words, e.g. size 33 needs two ints.
			if ((size & 0x1F) != 0)
			{
				arraySize++;
			}
			return new int[arraySize];
		}

		public override string ToString()
		{
		    var result = new StringBuilder(managerMap);
			for (int i = 0; i < managerMap; i++)
			{
				// A space goes before every group of eight bits, including the first, so the
				// output starts with a space.
				if ((i & 0x07) == 0)
				{
					result.Append(' ');
				}
			    result.Append(ToggleFunction(i) ? 'X' : '.');
			}
			return result.ToString();
		}
	}
}
