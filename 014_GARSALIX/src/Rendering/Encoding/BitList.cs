using System;

namespace Rendering.Encoding
{
	/// <summary>
	/// Represents a modifiable String of bits.
	/// class allows appending of bits at the end.
	/// </summary>
	internal sealed class BitList
	{
		private int size;

		private byte[] bytes;

		internal BitList()
		{
			size = 0;
			// Starts at 32 bytes; AppendByte doubles the buffer when it fills.
			bytes = new byte[32];
		}

		/// <summary>
		/// Get the bit
		/// </summary>
		/// <param name="index">Bit position (0-based)</param>
		/// <returns>The bit in position 
		/// <c>index</c> (0 or 1)</returns>
		internal int GetBit(int index)
		{
			if (index < 0 || index >= size)
			{
				throw new System.IndexOutOfRangeException("index");
			}
			// Bits are stored most significant first. Example: index 10 reads byte 1, shifted
			// right by 5.
			int num = bytes[index >> 3] & 255;
			return num >> 7 - (index & 7) & 1;
		}

		/// <summary>
		/// Gets the number of bits.
		/// </summary>
		/// <returns>Number of bits.</returns>
		internal int GetSizeInBits()
		{
			return size;
		}

		/// <summary>
		/// Gets the number of bytes actually used.
		/// </summary>
		/// <returns>Number of bytes actually used.</returns>
		internal int GetSizeInBytes()
		{
			return size + 7 >> 3;
		}

		/// <summary>
		/// Appends a bit to this bit builder.
		/// </summary>
		/// <param name="bit">Value of bit (0 or 1)</param>
		internal void AppendBit(int bit)
		{
			if (bit != 0 && bit != 1)
			{
				throw new System.ArgumentOutOfRangeException("bit");
			}
			int num = size & 7;
			// At a byte boundary, AppendByte grows the storage. Subtracting 8 then keeps size
			// counting only the bits actually written.
			if (num == 0)
			{
				AppendByte(0);
				size -= 8;
			}
			bytes[size >> 3] |= (byte)(bit << 7 - num);
			size++;
		}

		/// <summary>
		/// Appends numberOfBits bits from the 32bit integer value.
		/// </summary>
		/// <param name="value">Value with bits to use to append.</param>
		/// <param name="numberOfBits">Number of bits.</param>
		internal void AppendBits(int value, int numberOfBits)
		{
			// Only 0..32 bits are accepted. Whole bytes are copied at once while the list is
			// byte-aligned.
			if (numberOfBits >= 0 && numberOfBits <= 32)
			{
				int i = numberOfBits;
				while (i > 0)
				{
					if ((size & 7) == 0 && i >= 8)
					{
						int byteValue = value >> i - 8 & 255;
						AppendByte(byteValue);
						i -= 8;
					}
					else
					{
						int bit = value >> i - 1 & 1;
						AppendBit(bit);
						i--;
					}
				}
				return;
			}
			throw new System.ArgumentOutOfRangeException("numberOfBits");
		}

		/// <summary>
		/// Appends bits from another bit builder.
		/// </summary>
		/// <param name="other">Other bit builder to take bits from.</param>
		internal void AppendBitList(BitList other)
		{
			int num = other.GetSizeInBits();
			for (int i = 0; i < num; i++)
			{
				AppendBit(other.GetBit(i));
			}
		}

		/// <summary>
		/// Does other xor.
		/// </summary>
		/// <param name="other">Other xor.</param>
		internal void XorWith(BitList other)
		{
			// Reads other.bytes for every byte this list uses, so other must have at least that
			// many.
			int num = size + 7 >> 3;
			for (int i = 0; i < num; i++)
			{
				bytes[i] = (byte)(bytes[i] ^ other.bytes[i]);
			}
		}

		public override string ToString()
		{
			System.Text.StringBuilder stringBuilder = new System.Text.StringBuilder(size);
			for (int i = 0; i < size; i++)
			{
				if (GetBit(i) == 0)
				{
					stringBuilder.Append('0');
				}
				else if (GetBit(i) == 1)
				{
					stringBuilder.Append('1');
				}
			}
			return stringBuilder.ToString();
		}

		/// <summary>
		/// Gets the byte array.
		/// </summary>
		/// <returns>Byte array.</returns>
		internal byte[] GetArray()
		{
			// Returns the live buffer, which may be longer than GetSizeInBytes; later appends can
			// replace it.
			return bytes;
		}

		/// <summary>
		/// Appends a byte to the bit list.
		/// </summary>
		/// <param name="value">Byte to add.</param>
		private void AppendByte(int value)
		{
			if (size >> 3 == bytes.Length)
			{
				byte[] array = new byte[bytes.Length << 1];
				System.Array.Copy(bytes, 0, array, 0, bytes.Length);
				bytes = array;
			}
			bytes[size >> 3] = (byte)value;
			size += 8;
		}
	}
}
