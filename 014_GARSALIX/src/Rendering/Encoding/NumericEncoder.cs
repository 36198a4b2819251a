using System.IO;

namespace Rendering.Encoding
{
	/// <summary>
	/// Data Matrix ASCII encodation of digits: each pair of digits is one codeword (130 + its
	/// value); a last single digit is written as its ASCII value + 1.
	/// </summary>
	internal class NumericEncoder : IByteTransform
	{
		public byte[] Transform(byte[] data)
		{
			if (data == null)
			{
				return null;
			}
			MemoryStream stream = new MemoryStream();
			int i = 0;
			for (; i + 1 < data.Length; i += 2)
			{
				stream.WriteByte((byte)(130 + (data[i] - '0') * 10 + (data[i + 1] - '0')));
			}
			if (i < data.Length)
			{
				stream.WriteByte((byte)(data[i] + 1));
			}
			return stream.ToArray();
		}
	}
}
