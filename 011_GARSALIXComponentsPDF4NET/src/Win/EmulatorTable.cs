/*
 * Reads bit fields most-significant bit first from a stream. The unread low bits of the last byte
 * are kept in _bits, and their count in _bitPos. A second stream registered through RegisterPath
 * takes over when the first runs out.
 */
using System.IO;

using GARSALIX.Components.PDF4NET.Core;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class EmulatorTable: BitStreamReader
	{
		private Stream _pushBack = null;
		private int _bitPos = 0;
		private int _bits = 0;

		internal EmulatorTable()
		{
		}

		public EmulatorTable(Stream stream): base(stream)
		{
		}

		/// <summary>
		/// With no current stream, the given one becomes the stream; otherwise it waits as the
		/// continuation.
		/// </summary>
		internal override void RegisterPath(Stream pushBack)
		{
			if (stream==null)
			{
				stream = pushBack;
				_pushBack = null;
			}
			else
				_pushBack = pushBack;		
		}

		public override int ReadBits(int bitCount)
		{
			int i = 0;

			if (bitCount <= _bitPos)
			{
				_bitPos -= bitCount;
				i = (_bits >> _bitPos) & ((1 << bitCount) - 1);
			}
			else
			{ 
				// Needs a seekable stream for Length and Position. If too few bits are left and
				// there is no continuation, it returns -1.
				long bytesLeft = stream.Length - stream.Position;
				long bitsLeft = bytesLeft*8 + _bitPos;
				if (bitCount > bitsLeft && _pushBack==null)
					return -1;//EOD

				// Example: with 3 bits buffered as 101 and bitCount 5, i starts as 101 and 2 bits
				// remain. One byte is read, _bitPos becomes 6, and i becomes 101 shifted left 2,
				// OR the byte's top 2 bits.
				i = _bits & ((1 << _bitPos) - 1);
				bitCount -= _bitPos;
				_bitPos = 0;
				// Whole bytes are taken only while more than 8 bits remain, so the last 1 to 8
				// bits always come from a byte kept in _bits.
				for (;bitCount > 8; bitCount -= 8)
				{
					int currentByte = stream.ReadByte();
					if (currentByte==-1)
					{
						stream = _pushBack;
						_pushBack = null;
						currentByte = stream.ReadByte();
					}
					i = i << 8 | (byte)currentByte;
				}

				if (bitCount > 0)
				{
					_bits = stream.ReadByte();
					if (_bits==-1)
					{
						stream = _pushBack;
						_pushBack = null;
						_bits = stream.ReadByte();
					}
					_bitPos = 8 - bitCount;
					i = i << bitCount | _bits >> _bitPos;
				}
			}

			return i;
		}
	}
}
