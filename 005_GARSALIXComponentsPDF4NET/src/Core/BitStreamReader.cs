using System.ComponentModel;
using System.IO;
using GARSALIX.Components.PDF4NET.NetStandard;

namespace GARSALIX.Components.PDF4NET.Core
{
	/// <summary>
	/// Represents bit stream reader.
	/// </summary>
	[EditorBrowsable(EditorBrowsableState.Never)]
	public class BitStreamReader
	{
		/// <summary>
		/// The input stream.
		/// </summary>
		protected Stream stream;

		/// <summary>
		/// Number of bits left in the buffer.
		/// </summary>
		private int bitsInBuffer;

		/// <summary>
		/// The buffer.
		/// </summary>
		private int buffer;

		/// <summary>
		/// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Core.BitStreamReader"></see> class.
		/// </summary>
		internal BitStreamReader()
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="T:GARSALIX.Components.PDF4NET.Core.BitStreamReader"></see> class.
		/// </summary>
		/// <param name="stream">The input stream to read from.</param>
		public BitStreamReader(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Gets the number of bits in stream.
		/// </summary>
		/// <value>The bits in stream.</value>
		internal long OpenIcon
		{
			get
			{
				// Counts the unread whole bytes plus the bits still held from the current byte.
				return (stream.Length - stream.Position) * 8 + bitsInBuffer;
			}
		}

		/// <summary>
		/// Gets a value indicating whether no more data in stream.
		/// </summary>
		/// <value>	<c>true</c> if no more data in stream; otherwise, <c>false</c>.</value>
		public bool NoMoreData
		{
			get
			{
				// Once the buffer is empty, or the last read hit end of stream, only the stream
				// position decides.
				if (bitsInBuffer == 0 || buffer == -1)
				{
					return stream.Position == stream.Length;
				}
				return false;
			}
		}

		/// <summary>
		/// Gets a value indicating whether there are more data in stream or no.
		/// </summary>
		/// <value>	<c>true</c> if there are more data in stream; otherwise, <c>false</c>.</value>
		public bool MoreData
		{
			get
			{
				if (bitsInBuffer != 0)
				{
					return buffer != -1;
				}
				return stream.Position < stream.Length;
			}
		}

		/// <summary>
		/// Sets the new stream to read from
		/// </summary>
		/// <param name="stream">New stream to read</param>
		internal virtual void ResolvePartition(Stream stream)
		{
			this.stream = stream;
		}

		/// <summary>
		/// Reads the bits from stream.
		/// </summary>
		/// <param name="bitCount">The number of bits to read.</param>
		/// <returns>The bits from stream.</returns>
		public virtual int ReadBits(int bitCount)
		{
			int result;
			if (bitCount <= bitsInBuffer)
			{
				bitsInBuffer -= bitCount;
				// Bits are returned most-significant first: for example, with buffer 0xB4, 8 bits
				// left and bitCount 3, the result is 0b101 and 5 bits remain.
				result = (buffer >> bitsInBuffer & (1 << bitCount) - 1);
			}
			else
			{
				result = (buffer & (1 << bitsInBuffer) - 1);
				bitCount -= bitsInBuffer;
				bitsInBuffer = 0;
				// Whole bytes are taken while more than 8 bits are still needed; the last 1 to 8
				// bits come from a freshly buffered byte, keeping its leftover bits for later.
				while (bitCount > 8)
				{
					result = (result << 8 | (byte)stream.ReadByte());
					bitCount -= 8;
				}
				if (bitCount > 0)
				{
					buffer = stream.ReadByte();
					bitsInBuffer = 8 - bitCount;
					result = (result << bitCount | (buffer >> bitsInBuffer));
				}
			}
			return result;
		}

		/// <summary>
		/// Initializes the bit reader by reading the first byte of input stream.
		/// </summary>
		public void Init()
		{
			buffer = stream.ReadByte();
			// A stream that is already empty leaves no buffered bits.
			bitsInBuffer = ((buffer >= 0) ? 8 : 0);
		}

		/// <summary>
		/// Aligns the input stream byte.
		/// </summary>
		public void ByteAlign()
		{
			// Any bits left in the current byte are dropped, so the next read starts at a byte
			// boundary.
			bitsInBuffer = 0;
			buffer = 0;
		}
	}
}
