using System.Text;

namespace Rendering.Encoding
{
	/// <summary>
	/// Represents a 2D matrix of bits.
	/// Functions accessing it are applied when treating
	/// it like two-dimensional array.
	/// </summary>
	internal sealed class ByteMatrix
	{
		private sbyte[][] cells;
		private int width;
		private int height;

		/// <summary>
		/// Initializes a new instance of class <c>ByteMatrix</c>
		/// with the specified number of columns and rows.
		/// </summary>
		/// <param name="columns">The number of columns.</param>
		/// <param name="rows">The number of rows.</param>
		internal ByteMatrix(int columns, int rows)
		{
			// Storage is row-major (cells[row][column]), but every accessor takes the column
			// first.
			cells = new sbyte[rows][];
			for (int i = 0; i < rows; i++)
			{
				cells[i] = new sbyte[columns];
			}
			width = columns;
			height = rows;
		}

		/// <summary>
		/// Gets the number of rows.
		/// </summary>
		/// <returns>The number of rows.</returns>
		internal int GetHeight()
		{
			return height;
		}

		/// <summary>
		/// Gets the number of columns.
		/// </summary>
		/// <returns>The number of columns.</returns>
		internal int GetWidth()
		{
			return width;
		}

		/// <summary>
		/// Gets the value at the specified
		/// column and row.
		/// </summary>
		/// <param name="column">The number of the column.</param>
		/// <param name="row">The number of the row.</param>
		/// <returns>The value of the cell.</returns>
		internal sbyte GetCell(int column, int row)
		{
			return cells[row][column];
		}

		/// <summary>
		/// Gets the underlying 2D array.
		/// </summary>
		/// <returns>The underlying 2D array.</returns>
		internal sbyte[][] GetCells()
		{
			return cells;
		}

		/// <summary>
		/// Sets the bit at the specified column and row.
		/// </summary>
		/// <param name="column">The number of the column.</param>
		/// <param name="row">The number of the row.</param>
		/// <param name="value">The value to be assigned.</param>
		internal void SetCell(int column, int row, int value)
		{
			cells[row][column] = (sbyte)value;
		}

		/// <summary>
		/// Sets every cell to the given value.
		/// </summary>
		/// <param name="value">The value assigned to every bit.</param>
		internal void Fill(sbyte value)
		{
			for (int i = 0; i < height; i++)
			{
				for (int j = 0; j < width; j++)
				{
					cells[i][j] = value;
				}
			}
		}

		/// <returns>The string representation.</returns>
		public override string ToString()
		{
			StringBuilder stringBuilder =
				new StringBuilder(2 * width * height + 2);
			for (int i = 0; i < height; i++)
			{
				for (int j = 0; j < width; j++)
				{
					// Each cell prints as two characters. Any value other than 0 or 1, such as an
					// unset marker, prints as blanks.
					switch (cells[i][j])
					{
						default:
							stringBuilder.Append("  ");
							continue;
						case 0:
							stringBuilder.Append(" 0");
							continue;
						case 1:
							break;
					}
					stringBuilder.Append(" 1");
				}
				stringBuilder.Append('\n');
			}
			return stringBuilder.ToString();
		}
	}
}
