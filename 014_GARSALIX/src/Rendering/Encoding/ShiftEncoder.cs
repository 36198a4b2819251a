/*
 * Maps each byte below 0x7f to that byte plus one, and any other byte to the pair 0xeb and the
 * byte minus 0x7f; 0x41 gives 0x42, and 0xC1 gives 0xeb, 0x42.
 */
using GARSALIX.Components.EvmeLix.Graphics.Barcodes;
using System.IO;

namespace Rendering.Encoding
{
	internal class ShiftEncoder : IByteTransform
	{
		internal ShiftEncoder()
		{
		}

		public byte[] Transform(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			MemoryStream stream = new MemoryStream();
			for (int i = 0; i < data.Length; i++)
			{
				if (data[i] < 0x7f)
				{
					stream.WriteByte((byte)(data[i] + 1));
				}
				else
				{
					stream.WriteByte(0xeb);
					stream.WriteByte((byte)((data[i] - 0x80) + 1));
				}
			}
			return stream.ToArray();
		}

	}


}
