namespace Rendering.Encoding
{
	/// <summary>
	/// The ECC 200 module placement of a Data Matrix symbol (ISO/IEC 16022): for each module of the
	/// nrow x ncol data area, 10 * codeword + bit (codeword from 1, bit 1 the most significant),
	/// 1 for a module that is always dark, 0 for one that is always light.
	/// </summary>
	internal class ModulePlacer
	{
		private int[] array;

		private int nrow;

		private int ncol;

		internal int[] PlaceModules(int nrow, int ncol)
		{
			this.nrow = nrow;
			this.ncol = ncol;
			this.array = new int[nrow * ncol];
			int chr = 1, row = 4, col = 0;
			do
			{
				if (row == nrow && col == 0)
				{
					this.Corner(chr++, nrow - 1, 0, nrow - 1, 1, nrow - 1, 2, 0, ncol - 2, 0, ncol - 1, 1, ncol - 1, 2, ncol - 1, 3, ncol - 1);
				}
				if (row == nrow - 2 && col == 0 && ncol % 4 != 0)
				{
					this.Corner(chr++, nrow - 3, 0, nrow - 2, 0, nrow - 1, 0, 0, ncol - 4, 0, ncol - 3, 0, ncol - 2, 0, ncol - 1, 1, ncol - 1);
				}
				if (row == nrow - 2 && col == 0 && ncol % 8 == 4)
				{
					this.Corner(chr++, nrow - 3, 0, nrow - 2, 0, nrow - 1, 0, 0, ncol - 2, 0, ncol - 1, 1, ncol - 1, 2, ncol - 1, 3, ncol - 1);
				}
				if (row == nrow + 4 && col == 2 && ncol % 8 == 0)
				{
					this.Corner(chr++, nrow - 1, 0, nrow - 1, ncol - 1, 0, ncol - 3, 0, ncol - 2, 0, ncol - 1, 1, ncol - 3, 1, ncol - 2, 1, ncol - 1);
				}
				// Up and to the right, then down and to the left.
				do
				{
					if (row < nrow && col >= 0 && this.array[row * ncol + col] == 0)
					{
						this.Utah(row, col, chr++);
					}
					row -= 2;
					col += 2;
				}
				while (row >= 0 && col < ncol);
				row += 1;
				col += 3;
				do
				{
					if (row >= 0 && col < ncol && this.array[row * ncol + col] == 0)
					{
						this.Utah(row, col, chr++);
					}
					row += 2;
					col -= 2;
				}
				while (row < nrow && col >= 0);
				row += 3;
				col += 1;
			}
			while (row < nrow || col < ncol);
			// An unfilled lower right corner gets the fixed pattern.
			if (this.array[nrow * ncol - 1] == 0)
			{
				this.array[nrow * ncol - 1] = this.array[nrow * ncol - ncol - 2] = 1;
			}
			return this.array;
		}

		private void Module(int row, int col, int chr, int bit)
		{
			if (row < 0)
			{
				row += this.nrow;
				col += 4 - (this.nrow + 4) % 8;
			}
			if (col < 0)
			{
				col += this.ncol;
				row += 4 - (this.ncol + 4) % 8;
			}
			this.array[row * this.ncol + col] = 10 * chr + bit;
		}

		// The usual L-shaped placement of the 8 bits of a codeword ending at (row, col).
		private void Utah(int row, int col, int chr)
		{
			this.Module(row - 2, col - 2, chr, 1);
			this.Module(row - 2, col - 1, chr, 2);
			this.Module(row - 1, col - 2, chr, 3);
			this.Module(row - 1, col - 1, chr, 4);
			this.Module(row - 1, col, chr, 5);
			this.Module(row, col - 2, chr, 6);
			this.Module(row, col - 1, chr, 7);
			this.Module(row, col, chr, 8);
		}

		// A corner case codeword: the 8 (row, col) pairs of its bits 1 to 8.
		private void Corner(int chr, params int[] cells)
		{
			for (int bit = 0; bit < 8; bit++)
			{
				this.Module(cells[2 * bit], cells[2 * bit + 1], chr, bit + 1);
			}
		}
	}
}
