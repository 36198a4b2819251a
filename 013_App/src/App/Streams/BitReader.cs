namespace App.Streams
{
	using System.IO;

	/// <summary>
	/// Reads bit fields of any width, most significant bit first, keeping the unread low bits of
	/// the current byte.
	/// </summary>
	internal class BitReader
	{
		// Fields
		private Stream stream;
		private int bitsRemaining;
		private int currentByte;

		// Methods
		internal BitReader(Stream source)
		{
			this.stream = source;
		}

		/// <summary>
		/// Reads bitCount bits, most significant first, from a reader whose state the caller keeps:
		/// bitsLeft is 8 when the next byte is still to be read.
		/// </summary>
		internal static void ReadBitsFromReader(int bitCount, BinaryReader reader, ref byte currentByte, ref int bitsLeft, out int bits)
		{
			bits = 0;
			for (int i = 0; i < bitCount; i++)
			{
				if (bitsLeft == 8)
				{
					currentByte = reader.ReadByte();
				}
				bits = (bits << 1) | ((currentByte >> (bitsLeft - 1)) & 1);
				bitsLeft = bitsLeft == 1 ? 8 : bitsLeft - 1;
			}
		}

		internal int ReadBits(int bitCount)
		{
			int num;
			if (bitCount <= this.bitsRemaining)
			{
				this.bitsRemaining -= bitCount;
				num = (this.currentByte >> this.bitsRemaining) & ((1 << bitCount) - 1);
			}
			else
			{
				// A field that crosses bytes takes the remaining bits first, then whole bytes,
				// then the high bits of one more byte.
				num = this.currentByte & ((1 << this.bitsRemaining) - 1);
				bitCount -= this.bitsRemaining;
				this.bitsRemaining = 0;
				while (bitCount > 8)
				{
					num = (num << 8) | (byte)stream.ReadByte();
					bitCount -= 8;
				}
				if (bitCount > 0)
				{
					this.currentByte = stream.ReadByte();
					this.bitsRemaining = 8 - bitCount;
					num = (num << bitCount) | (this.currentByte >> this.bitsRemaining);
				}
			}
			return num;
		}

		// Properties
		internal bool MoreData
		{
			get
			{
				// MoreData is the exact negation of NoMoreData. Both report only on the buffered
				// byte, not on the stream.
				return ((this.bitsRemaining != 0) && (this.currentByte != -1));
			}
		}

		internal bool NoMoreData
		{
			get
			{
				return ((this.bitsRemaining == 0) || (this.currentByte == -1));
			}
		}
	}

}
