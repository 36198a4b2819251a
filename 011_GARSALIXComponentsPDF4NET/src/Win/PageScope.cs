/*
 * Reads bit fields from the inherited stream, most significant bit first. Leftover bits of the
 * last byte stay in _bitBuffer, with their count in _availableBitCount. UncheckAssembly sets the
 * main stream if none is set; otherwise the stream becomes a backup that ReadBits switches to at
 * the main stream's end.
 */
using System;
using System.IO;
using GARSALIX.Components.PDF4NET.Core;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Filters;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PageScope : BitStreamReader
	{
        private Stream _backupStream;
        private int _availableBitCount;
        private int _bitBuffer;

        internal PageScope(){}

		public PageScope(Stream mainStream):base(mainStream) {}

        internal override void UncheckAssembly(Stream sourceStream)
		{
			if(stream == null)
			{
				stream = sourceStream;
				_backupStream = null;
			}
			else
				_backupStream = sourceStream;
		}

        public override int ReadBits(int bitCount)
		{
			int ret = 0;
			if(bitCount <= _availableBitCount)
			{
				_availableBitCount -= bitCount;
				ret = (_bitBuffer >> _availableBitCount) & ((1 << bitCount) - 1);
			}
			else
			{
                //check max bitcount
                Int64 maxLen = (stream.Length - stream.Position) * 8 + _availableBitCount;
                // Returns -1 only when the main stream plus the buffered bits cannot supply
                // bitCount bits and there is no backup. stream.Length requires a seekable stream.
                if (bitCount > maxLen)
                {
                    if (_backupStream == null)
                        return -1;
                }
				ret = _bitBuffer & ((1 << _availableBitCount) - 1);
				bitCount -= _availableBitCount;
				_availableBitCount = 0;
				// Example: with 3 buffered bits and bitCount 12, ret takes the 3 bits and the loop
				// appends one byte, leaving 1 bit to read. The final step then keeps the top bit
				// of a new byte and buffers its other 7.
				for(;bitCount > 8; bitCount -= 8)
				{
					int data = stream.ReadByte();
					if(data == -1)
					{
						stream = _backupStream;
						_backupStream = null;
						data = stream.ReadByte();
					}
					ret = (ret << 8) | (byte)data;
				}
				if(bitCount > 0)
				{
					_bitBuffer = stream.ReadByte();
					if(_bitBuffer == -1)
					{
						stream = _backupStream;
						_backupStream = null;
						_bitBuffer = stream.ReadByte();
					}
					_availableBitCount = 8 - bitCount;
					ret = (ret << bitCount) | (_bitBuffer >> _availableBitCount);
				}
			}
			return ret;
		}
	}
}
