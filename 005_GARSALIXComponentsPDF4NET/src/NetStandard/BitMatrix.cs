/*
 * A bit grid packed row by row into ints, with rowSize ints per row and bit x at position x & 31
 * of int x >> 5. Single modules can be read, set or flipped, a rectangle can be filled, and a row
 * can be copied out as a BitList.
 */
using System;
using System.Text;
namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal sealed class BitMatrix
	{
		internal int width;
		internal int height;
		internal int rowSize;
		internal int[] bits;
		internal BitMatrix(int dimension) : this(dimension, dimension)
		{
		}
		internal BitMatrix(int width, int height)
		{
			if (width < 1 || height < 1)
			{
				throw new ArgumentException("Width and Height cannot be less than zero.");
			}
			this.width = width;
			this.height = height;
			// A width of 33 needs 2 ints per row; the extra bits of the last int are padding.
			int rowSize = width >> 5;
			if ((width & 31) != 0)
			{
				rowSize++;
			}
			this.rowSize = rowSize;
			this.bits = new int[rowSize * height];
		}
		internal bool Get(int x, int y)
		{
			int offset = y * this.rowSize + (x >> 5);
			// No bounds check here; an x past width but below rowSize * 32 reads that row's
			// padding bits.
			return (this.bits[offset] >> (x & 31) & 1) != 0;
		}
		internal void Set(int x, int y)
		{
			int offset = y * this.rowSize + (x >> 5);
			this.bits[offset] |= 1 << (x & 31);
		}
		internal void Flip(int x, int y)
		{
			int offset = y * this.rowSize + (x >> 5);
			this.bits[offset] ^= 1 << (x & 31);
		}
		internal void Clear()
		{
			int length = this.bits.Length;
			for (int i = 0; i < length; i++)
			{
				this.bits[i] = 0;
			}
		}
		internal void SetRegion(int left, int top, int width, int height)
		{
			if (top < 0 || left < 0)
			{
				throw new ArgumentException("Left and top must be greater than 0.");
			}
			if (height < 1 || width < 1)
			{
				throw new ArgumentException("Height and Width must greater than 1");
			}
			// The region is half-open: left 2 with width 3 sets columns 2, 3 and 4, and right may
			// equal this.width.
			int right = left + width;
			int bottom = top + height;
			if (bottom > this.height || right > this.width)
			{
				throw new ArgumentException("Region does not fit the matrix");
			}
			for (int y = top; y < bottom; y++)
			{
				int offset = y * this.rowSize;
				for (int x = left; x < right; x++)
				{
					this.bits[offset + (x >> 5)] |= 1 << (x & 31);
				}
			}
		}
		internal BitList GetRow(int y, BitList row)
		{
			// A given row is reused when it has at least width bits, otherwise a new one is made,
			// so callers must use the returned list.
			if (row == null || row.GetSize() < this.width)
			{
				row = new BitList(this.width);
			}
			int offset = y * this.rowSize;
			for (int i = 0; i < this.rowSize; i++)
			{
				// Copies whole ints, so padding bits past width are copied as well.
				row.SetBulk(i << 5, this.bits[offset + i]);
			}
			return row;
		}
		internal int GetWidth()
		{
			return this.width;
		}
		internal int GetHeight()
		{
			return this.height;
		}
		/// <summary>
		/// Returns width only; it equals the height just for square matrices.
		/// </summary>
		internal int GetDimension()
		{
			return this.width;
		}
		public string ToDisplayString()
		{
			StringBuilder stringBuilder = new StringBuilder(this.height * (this.width + 1));
			for (int y = 0; y < this.height; y++)
			{
				for (int x = 0; x < this.width; x++)
				{
					stringBuilder.Append(this.Get(x, y) ? "X " : "  ");
				}
				stringBuilder.Append('\n');
			}
			return stringBuilder.ToString();
		}
	}
}
