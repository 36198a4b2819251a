/*
 * Fills an int or byte array with one value: arrays under eight elements get a plain loop, while
 * longer ones get four direct writes, a filled prefix doubled by Array.Copy, then one copy of the
 * rest.
 */
using System;

namespace pdfrender4net_symbol03
{
  internal class ArrayFiller
  {
    internal const int InitialFillCount = 4;
    internal const int MinimumCopyLength = 8;

    internal static void Fill(int[] array, int value)
    {
      int length = array.Length;
      if (length < 8)
      {
        for (int index = length - 1; index >= 0; --index)
          array[index] = value;
      }
      else
      {
        int half = length >> 1;
        int filled;
        for (filled = 0; filled < 4; ++filled)
          array[filled] = value;
        // Each pass copies the prefix after itself; for length 20, half is 10 and filled goes 4,
        // 8, 16.
        for (; filled <= half; filled <<= 1)
          Array.Copy(array, 0, array, filled, filled);
        // Length 16 ends with filled at 16, so no tail remains.
        if (filled >= length)
          return;
        // For length 20, this copies 4 elements into slots 16 to 19.
        Array.Copy(array, 0, array, filled, length - filled);
      }
    }

    internal static void Fill(byte[] array, byte value)
    {
      int length = array.Length;
      if (length < 8)
      {
        for (int index = length - 1; index >= 0; --index)
          array[index] = value;
      }
      else
      {
        int half = length >> 1;
        int filled;
        for (filled = 0; filled < 4; ++filled)
          array[filled] = value;
        // Same doubling as the int overload.
        for (; filled <= half; filled <<= 1)
          Array.Copy(array, 0, array, filled, filled);
        if (filled >= length)
          return;
        Array.Copy(array, 0, array, filled, length - filled);
      }
    }
  }
}
