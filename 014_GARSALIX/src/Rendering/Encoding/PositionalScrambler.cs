/*
 * Prefixes data with the byte 0xe7 and a one- or two-byte length, then adds a position-dependent
 * offset, wrapping modulo 256, to every byte after that first one.
 */
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
using System;

namespace Rendering.Encoding
{
	internal class PositionalScrambler : IByteTransform
	{
		internal PositionalScrambler()
		{
		}

		private byte ScrambleByte(int value, int position)
		{
			// At position 1 the offset is (149 × 2 % 255) + 1 = 44, so a value of 230 becomes 274
			// − 256 = 18.
			int offset = ((149 * (position + 1)) % 0xff) + 1;
			int sum = value + offset;
			if (sum <= 0xff)
			{
				return (byte)sum;
			}
			return (byte)(sum - 0x100);
		}

		public byte[] Transform(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			int lengthBytes = 1;
			if (data.Length > 0xf9)
			{
				lengthBytes++;
			}
			byte[] array = new byte[(1 + lengthBytes) + data.Length];
			array[0] = 0xe7;
			if (data.Length <= 0xf9)
			{
				array[1] = (byte)data.Length;
			}
			else
			{
				array[1] = (byte)((data.Length / 250) + 0xf9);
				array[2] = (byte)(data.Length % 250);
			}
			Array.Copy(data, 0, array, 1 + lengthBytes, data.Length);
			for (int i = 1; i < array.Length; i++)
			{
				array[i] = this.ScrambleByte(array[i], i);
			}
			return array;
		}

	}


}
