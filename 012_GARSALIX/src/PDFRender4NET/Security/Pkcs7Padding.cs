/*
 * Adds and checks padding in which every pad byte equals the number of pad bytes.
 */
using System;
namespace PDFRender4NET.Security
{
	internal class Pkcs7Padding
	{
		public int AddPadding(byte[] input, int offset)
		{
			byte code = (byte)(input.Length - offset);
			while (offset < input.Length)
			{
				input[offset] = code;
				offset++;
			}
			return (int)code;
		}
		public int PadCount(byte[] input)
		{
			// Example: a block ending in 03 03 03 gives 3, and any mismatch among those last bytes
			// throws.
			int count = (int)(input[input.Length - 1] & 255);
			if (count > input.Length)
			{
				throw new System.ArgumentException("pad block corrupted");
			}
			for (int i = 1; i <= count; i++)
			{
				if (input[input.Length - i] != (byte)count)
				{
					throw new System.ArgumentException("pad block corrupted");
				}
			}
			return count;
		}
	}
}
