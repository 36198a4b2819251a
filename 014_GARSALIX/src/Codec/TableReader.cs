/*
 * Decodes a table of packed integers from a byte source at the base class's offset, as soon as it
 * is constructed. A three-byte header gives the row and column counts, one flag byte per column
 * gives bit width and signedness, and each cell then takes one or two bytes, masked or
 * sign-extended into an int.
 */
using System;

using Utilities;
using Streams;

namespace Codec
{
	internal sealed class TableReader : TableReaderBase
	{
		private short[] columnFlags;

		private int[][] values;

		private int rowCount;

		private int columnCount;

		internal int RowCount()
		{
			return this.rowCount;
		}

		private void SetRowCount(int value)
		{
			this.rowCount = value;
		}

		internal int ColumnCount()
		{
			return this.columnCount;
		}

		private void SetColumnCount(int value)
		{
			this.columnCount = value;
		}

		static TableReader()
		{
			TableReaderBase.int_0 = 1885564018;
		}

		internal TableReader(Streams.IByteSource source, int offset) : base(source, offset)
		{
			this.ReadTable();
		}

		internal void ReadTable()
		{
			byte[] b = new byte[4];
			this.interface3_0.Seek(this.int_4);
			// The row count is read from the start of the header and kept to 16 bits; the third
			// byte is the column count.
			this.interface3_0.ReadBytes(b, 0, 3);
			this.SetRowCount(Utilities.ByteConverter.smethod_3(b, 0) & 65535);
			this.SetColumnCount((int)(b[2] & 255));
			this.columnFlags = new short[this.ColumnCount()];
			b = new byte[this.ColumnCount()];
			this.interface3_0.ReadBytes(b, 0, this.ColumnCount());
			for (int row = 0; row < this.ColumnCount(); row++)
			{
				// The low seven bits hold the width minus one, and bit 7 marks a signed column.
				this.columnFlags[row] = (short)(b[row] & 4095);
			}
			this.values = new int[this.RowCount() * this.ColumnCount()][];
			b = new byte[2];
			for (int row = 0; row < this.RowCount(); row++)
			{
				this.values[row] = new int[this.ColumnCount()];
				for (int column = 0; column < this.ColumnCount(); column++)
				{
					int raw;
					int mask;
					int bitCount = this.GetBitCount(column);
					bool signed = this.IsSigned(column);
					int byteCount = this.GetByteCount(column);
					// Widths of 1 to 8 bits take one byte and 9 to 16 take two; any wider column
					// throws.
					switch (byteCount)
					{
						case 1:
						{
							this.interface3_0.ReadBytes(b, 0, 1);
							raw = (int)b[0];
							break;
						}
						case 2:
						{
							this.interface3_0.ReadBytes(b, 0, 2);
							raw = Utilities.ByteConverter.smethod_3(b, 0);
							break;
						}
						default:
						{
							throw new System.Exception();
						}
					}
					if (signed)
					{
						if ((raw & 1 << bitCount - 1) == 0)
						{
							mask = (1 << bitCount) - 1;
							this.values[row][column] = (mask & raw);
						}
						else
						{
							// Sign extension: with 5 bits and raw 26 (11010), -1 << 5 is -32, and
							// -32 | 26 gives -6.
							mask = -1 << bitCount;
							this.values[row][column] = (mask | raw);
						}
					}
					else
					{
						mask = (1 << bitCount) - 1;
						this.values[row][column] = (mask & raw);
					}
				}
			}
		}

		internal bool IsSigned(int column)
		{
			return (this.columnFlags[column] & 128) != 0;
		}

		internal short GetBitCount(int column)
		{
			return (short)((int)(this.columnFlags[column] & 127) + 1);
		}

		internal int GetValue(int column, int row)
		{
			// A row out of range, or a column past the row's end, falls back to row 0.
			if (row < 0 || row >= this.values.Length || this.values[row] == null || column >= this.values[row].Length)
			{
				row = 0;
			}
			return this.values[row][column];
		}

		private int GetByteCount(int column)
		{
			int i = (int)this.GetBitCount(column);
			// Rounds up, so 12 bits give 1 + 1 = 2 bytes and 8 bits give 1.
			return i / 8 + ((i % 8 == 0) ? 0 : 1);
		}
	}
}
