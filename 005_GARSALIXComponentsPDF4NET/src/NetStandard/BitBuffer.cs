/*
 * Holds a growing sequence of bits packed most-significant-bit first into a byte array that starts
 * at 32 bytes and doubles when full. Bits are only appended, singly or in byte-aligned chunks, and
 * are read back by index or as the raw array.
 */
using System;
using System.Text;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal sealed class BitBuffer
	{
		private int sizeInBits;
		private byte[] array;
		private const int DefaultSizeInBytes = 32;
		internal BitBuffer()
		{
			this.sizeInBits = 0;
			this.array = new byte[DefaultSizeInBytes];
		}
		internal int At(int index)
		{
			if (index < 0 || index >= this.sizeInBits)
			{
				throw new IndexOutOfRangeException("index");
			}
			// Bit 0 is the top bit of byte 0; index 10 reads byte 1 shifted right by 7 - 2 = 5.
			return (this.array[index >> 3] & 255) >> 7 - (index & 7) & 1;
		}
		internal int Size()
		{
			return this.sizeInBits;
		}
		internal int SizeInBytes()
		{
			return this.sizeInBits + 7 >> 3;
		}
		internal void AppendBit(int bit)
		{
			if (bit != 0 && bit != 1)
			{
				throw new ArgumentOutOfRangeException("bit");
			}
			int bitOffset = this.sizeInBits & 7;
			// On a byte boundary, AppendByte(0) grows the array if needed and zeroes the next
			// byte. The count is then wound back by 8 so the bit is written into that cleared
			// byte.
			if (bitOffset == 0)
			{
				this.AppendByte(0);
				this.sizeInBits -= 8;
			}
			this.array[this.sizeInBits >> 3] |= (byte)(bit << 7 - bitOffset);
			this.sizeInBits++;
		}
		internal void AppendBits(int value, int numberOfBits)
		{
			if (numberOfBits < 0 || numberOfBits > DefaultSizeInBytes)
			{
				throw new ArgumentOutOfRangeException("numberOfBits");
			}
			int bitsLeft = numberOfBits;
			while (bitsLeft > 0)
			{
				// Whole bytes are written only when aligned. For example, 9 bits of 0x1A5 append
				// byte 0xD2 and then the single bit 1.
				if ((this.sizeInBits & 7) == 0 && bitsLeft >= 8)
				{
					int nextByte = value >> bitsLeft - 8 & 255;
					this.AppendByte(nextByte);
					bitsLeft -= 8;
				}
				else
				{
					int bit = value >> bitsLeft - 1 & 1;
					this.AppendBit(bit);
					bitsLeft--;
				}
			}
		}
		internal void AppendBitBuffer(BitBuffer other)
		{
			int size = other.Size();
			for (int i = 0; i < size; i++)
			{
				this.AppendBit(other.At(i));
			}
		}
		internal void Xor(BitBuffer other)
		{
			// Only this buffer's used bytes are XORed, so other must hold at least as many bytes.
			int length = this.sizeInBits + 7 >> 3;
			for (int i = 0; i < length; i++)
			{
				this.array[i] ^= other.array[i];
			}
		}
		public string ToDisplayString()
		{
			StringBuilder stringBuilder = new StringBuilder(this.sizeInBits);
			for (int i = 0; i < this.sizeInBits; i++)
			{
				if (this.At(i) == 0)
				{
					stringBuilder.Append('0');
				}
				else if (this.At(i) == 1)
				{
					stringBuilder.Append('1');
				}
			}
			return stringBuilder.ToString();
		}
		internal byte[] GetArray()
		{
			// Returns the internal array, not a copy; it may be longer than SizeInBytes().
			return this.array;
		}
		private void AppendByte(int value)
		{
			if (this.sizeInBits >> 3 == this.array.Length)
			{
				byte[] newArray = new byte[this.array.Length << 1];
				Array.Copy(this.array, 0, newArray, 0, this.array.Length);
				this.array = newArray;
			}
			this.array[this.sizeInBits >> 3] = (byte)value;
			this.sizeInBits += 8;
		}
	}
}
