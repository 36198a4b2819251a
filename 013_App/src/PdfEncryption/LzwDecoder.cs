/*
 * Expands LZW-compressed bytes. Decode resets the table and bit state, then takes codes from
 * NextCode: 256 clears the table, 257 or the end of input stops, and any other code writes a table
 * entry and adds a new one. The table starts with 256 single-byte entries and next code 258, with
 * codes 9 bits wide at first.
 */
using System;
using System.IO;

namespace PdfEncryption
{
	internal class LzwDecoder
	{
		private byte[][] table;

		private byte[] input;

		private Stream output;

		private int tableSize;

		private int codeLength = 9;

		private int inputPosition;

		private int bitBuffer;

		private int bitCount;

		internal int[] CodeLimits = new int[]
		{
			511,
			1023,
			2047,
			4095
		};

		public int NextCode
		{
			get
			{
				int result;
				// Reading past the end of input throws, and the catch returns 257 so Decode stops.
				try
				{
					this.bitBuffer = (this.bitBuffer << 8 | (this.input[this.inputPosition++] & byte.MaxValue));
					this.bitCount += 8;
					if (this.bitCount < this.codeLength)
					{
						this.bitBuffer = (this.bitBuffer << 8 | (this.input[this.inputPosition++] & byte.MaxValue));
						this.bitCount += 8;
					}
					// Takes the top codeLength bits of the unread bits. For example, at 9 bits the
					// bytes 0x80 0x00 give 0x8000; shifting right by 7 yields 256.
					int code = this.bitBuffer >> this.bitCount - this.codeLength & this.CodeLimits[this.codeLength - 9];
					this.bitCount -= this.codeLength;
					result = code;
				}
				catch
				{
					result = 257;
				}
				return result;
			}
		}

		public LzwDecoder()
		{
		}

		public byte[] Decode(byte[] data)
		{
			// Input whose first two bytes are 0 and 1 is refused before decoding.
			if (data[0] == 0 && data[1] == 1)
			{
				throw new Exception("LZW flavour not supported.");
			}
			this.ResetTable();
			this.input = data;
			this.output = new MemoryStream();
			this.inputPosition = (this.bitBuffer = (this.bitCount = 0));
			int code;
			int previous = 0;
			while ((code = this.NextCode) != 257)
			{
				if (code == 256)
				{
					this.ResetTable();
					code = this.NextCode;
					if (code == 257)
					{
						break;
					}
					this.WriteBytes(this.table[code]);
					previous = code;
				}
				else if (code < this.tableSize)
				{
					byte[] entry = this.table[code];
					if (entry != null)
					{
						this.WriteBytes(entry);
						// The new entry is the previous code's bytes plus the first byte just
						// written.
						this.AddEntry(this.table[previous], entry[0]);
					}
					previous = code;
				}
				else
				{
					// For a code not yet in the table, the entry is the previous bytes plus their
					// own first byte; previous "AB" gives "ABA".
					byte[] entry = this.table[previous];
					if (entry != null)
					{
						entry = this.AppendByte(entry, entry[0]);
						this.WriteBytes(entry);
						this.AddEntry(entry);
					}
					previous = code;
				}
			}
			this.output.Close();
			return ((MemoryStream)this.output).ToArray();
		}

		public void ResetTable()
		{
			this.table = new byte[8192][];
			for (int i = 0; i < 256; i++)
			{
				this.table[i] = new byte[]
				{
					(byte)i
				};
			}
			this.tableSize = 258;
			this.codeLength = 9;
		}

		public void WriteBytes(byte[] bytes)
		{
			if (bytes != null)
			{
				this.output.Write(bytes, 0, bytes.Length);
			}
		}

		public void AddEntry(byte[] prefix, byte value)
		{
			// No entries are added once the next code would pass 4095.
			if (this.tableSize > this.CodeLimits[this.CodeLimits.Length - 1] || this.tableSize >= this.table.Length)
			{
				return;
			}
			int length = (prefix != null) ? prefix.Length : 0;
			byte[] entry = new byte[length + 1];
			if (prefix != null)
			{
				Array.Copy(prefix, 0, entry, 0, length);
			}
			entry[length] = value;
			this.table[this.tableSize++] = entry;
			// Width grows when the next code reaches 511, 1023 or 2047, one below each power of
			// two.
			if (this.tableSize == 511)
			{
				this.codeLength = 10;
				return;
			}
			if (this.tableSize == 1023)
			{
				this.codeLength = 11;
				return;
			}
			if (this.tableSize == 2047)
			{
				this.codeLength = 12;
			}
		}

		public void AddEntry(byte[] entry)
		{
			if (this.tableSize > this.CodeLimits[this.CodeLimits.Length - 1] || this.tableSize >= this.table.Length)
			{
				return;
			}
			this.table[this.tableSize++] = entry;
			if (this.tableSize == 511)
			{
				this.codeLength = 10;
				return;
			}
			if (this.tableSize == 1023)
			{
				this.codeLength = 11;
				return;
			}
			if (this.tableSize == 2047)
			{
				this.codeLength = 12;
			}
		}

		public byte[] AppendByte(byte[] bytes, byte value)
		{
			int length = bytes.Length;
			byte[] result = new byte[length + 1];
			Array.Copy(bytes, 0, result, 0, length);
			result[length] = value;
			return result;
		}
	}
}
