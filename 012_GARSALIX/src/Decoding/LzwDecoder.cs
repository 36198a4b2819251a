using System;
using System.IO;

namespace Decoding
{
	/// <summary>
	/// Decodes LZW compressed data.
	/// </summary>
	internal class LzwDecoder
	{
		private byte[][] _dictionary;
		private byte[] _data;
		private Stream _dataStream;
		private int _dictionaryCount;
		private int _dataPointer;
		private int _nextData;
		private int _nextBits;
		private int _bitsPerCode = 9;
		internal int[] _andTable = new int[] { 511, 1023, 2047, 4095 };

		/// <summary>
		/// LZW Decode.
		/// </summary>
		public byte[] Decode(byte[] bt)
		{
			// Input whose first two bytes are 0x00 0x01 is rejected before any decoding. Input
			// shorter than two bytes skips this check.
			if(bt.Length > 1 && bt[0] == 0x00 && bt[1] == 0x01)
				throw new Exception("LZW flavour not supported.");

			ResetDictionary();

			_data = bt;
			_dataStream = new MemoryStream();

			_dataPointer = 0;

			_nextData   = 0;
			_nextBits   = 0;

			int theCode  = 0;
			int oldCode = 0;

			// Code 257 ends decoding. ReadCode also returns 257 when the data runs out, so a
			// truncated stream ends the loop instead of throwing.
			while((theCode = ReadCode()) != 257)
			{
				if(theCode == 256)
				{
					// Code 256 clears the dictionary and resets the width to 9 bits. The code
					// after it must be a single-byte entry (0-255); anything larger stops
					// decoding.
					ResetDictionary();
					theCode = ReadCode();
					if(theCode == 257)
						break;
					if(theCode > 255)
						break;

					WriteBytes(_dictionary[theCode]);
					oldCode = theCode;
				}
				else
				{
					if(theCode < _dictionaryCount)
					{
						byte[] buffer = _dictionary[theCode];
						WriteBytes(buffer);
						// Each known code adds the previous entry plus the first byte of the
						// current one.
						AddEntry(_dictionary[oldCode],buffer[0]);
						oldCode = theCode;
					}
					else
					{
						// A code equal to _dictionaryCount is the entry being defined right now.
						// Its value is the previous entry plus that entry's own first byte. A
						// larger code stops decoding.
						if(theCode > _dictionaryCount || _dictionary[oldCode] == null)
							break;

						byte[] buffer = _dictionary[oldCode];
						buffer = Concatenate(buffer, buffer[0]);
						WriteBytes(buffer);
						AddEntry(buffer);
						oldCode = theCode;
					}
				}
			}

			// MemoryStream.ToArray still returns the contents after Close.
			_dataStream.Close();
			
			return ((MemoryStream)_dataStream).ToArray();
		}

		/// <summary>
		/// Resets the decoding dictionary.
		/// </summary>
		public void ResetDictionary()
		{
			// The table has 8192 slots, but the width never grows past 12 bits (4095). Codes 256
			// and 257 have no entry, so the first added code is 258.
			_dictionary = new byte[8192][];
			for(int i = 0; i < 256; i++)
			{
				_dictionary[i] = new byte[1];
				_dictionary[i][0] = (byte)i;
			}
			_dictionaryCount = 258;
			_bitsPerCode = 9;
		}

		/// <summary>
		/// Writes the bytes to the output stream.
		/// </summary>
		public void WriteBytes(byte[] entry)
		{
			_dataStream.Write(entry, 0, entry.Length); 
		}
		
		/// <summary>
		/// Adds the entry plus the byte b to the dictionary and widens
		/// the code size when needed.
		/// </summary>
		public void AddEntry(byte[] entry, byte b)
		{
			if(_dictionaryCount >= _dictionary.Length)
				return;

			int index = entry.Length;
			byte[] bytes = new byte[index+1];
			Array.Copy(entry, 0, bytes, 0, index);
			bytes[index] = b;
			_dictionary[_dictionaryCount++] = bytes;

			// The width grows when the count reaches 511, 1023 or 2047, so the very next code is
			// already read at the wider size. For example, after 253 additions from 258 the count
			// is 511 and the next read takes 10 bits.
			if(_dictionaryCount == 511)
				_bitsPerCode = 10;
			else if(_dictionaryCount == 1023)
				_bitsPerCode = 11;
			else if(_dictionaryCount == 2047)
				_bitsPerCode = 12;
		}

		/// <summary>
		/// Adds the entry to the dictionary and widens the code size when needed.
		/// </summary>
		public void AddEntry(byte[] entry)
		{
			if(_dictionaryCount >= _dictionary.Length)
				return;

			_dictionary[_dictionaryCount++] = entry;

			if(_dictionaryCount == 511)
				_bitsPerCode = 10;
			else if(_dictionaryCount == 1023)
				_bitsPerCode = 11;
			else if(_dictionaryCount == 2047)
				_bitsPerCode = 12;
		}

		/// <summary>
		/// Returns a copy of the entry with the byte b appended.
		/// </summary>
		public byte[] Concatenate(byte[] entry, byte b)
		{
			int index = entry.Length;
			byte[] bytes = new byte[index+1];
			Array.Copy(entry, 0, bytes, 0, index);
			bytes[index] = b;
			return bytes;
		}
		
		/// <summary>
		/// Reads the next code from the data.
		/// </summary>
		public int ReadCode()
		{
			int byteValue;
            try
            {
                // At most two bytes are pulled per code, which is enough for widths up to 12. For
                // example, at width 9 with no bits left over, 16 bits are buffered, the top 9 are
                // returned and 7 stay. Higher stale bits in _nextData are removed by the _andTable
                // mask.
                _nextData = (_nextData << 0x08) | (_data[_dataPointer++] & 0xff);
                _nextBits += 8;

                if(_nextBits < _bitsPerCode)
                {
                    _nextData = (_nextData << 0x08) | (_data[_dataPointer++] & 0xff);
                    _nextBits += 8;
                }

                byteValue = (_nextData >> (_nextBits - _bitsPerCode)) & _andTable[_bitsPerCode-9];
                _nextBits -= _bitsPerCode;
            }
            catch
            {
                byteValue = 257;
            }

			return byteValue;
		}
	}
}
