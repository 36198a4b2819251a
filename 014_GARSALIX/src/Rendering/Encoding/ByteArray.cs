namespace Rendering.Encoding
{
	/// <summary>
	/// Represents the signed bytes as unsigned.
	/// </summary>
	internal sealed class ByteArray
	{
		private byte[] bytes;
		private int length;

		internal ByteArray()
		{
			// Left null until SetData is called, so GetByte and SetByte throw before then.
			bytes = null;
			length = 0;
		}

		internal ByteArray(int size)
		{
			bytes = new byte[size];
			length = size;
		}

		internal int GetByte(int index)
		{
			// Always yields 0..255.
			return bytes[index] & 255;
		}

		internal void SetByte(int index, int value)
		{
			// Keeps only the low 8 bits of value in the default unchecked context.
			bytes[index] = (byte)value;
		}

		internal int GetLength()
		{
			return length;
		}

		/// <summary>
		/// Copy bytes from <c>source</c> to this instance.
		/// </summary>
		/// <param name="source">The bytes to copy.</param>
		/// <param name="offset">The offset in <c>source</c>
		/// to start copying from.</param>
		/// <param name="count">The number of bytes to be copied.</param>
		internal void SetData(byte[] source, int offset, int count)
		{
			// Replaces the buffer outright. source must hold offset+count bytes.
			bytes = new byte[count];
			length = count;
			for (int i = 0; i < count; i++)
			{
				bytes[i] = source[offset + i];
			}
		}
	}
}
