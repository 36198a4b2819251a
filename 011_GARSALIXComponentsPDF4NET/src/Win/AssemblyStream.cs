/*
 * Assigns every module of a rows-by-columns grid to a codeword bit, following the Data Matrix ECC
 * 200 diagonal placement. UncheckAspect sets the shared rows, columns and placement fields, then
 * zigzags across the grid. Along the way it places PlaceUtah shapes and, at fixed points, one of
 * four corner shapes, all written through PlaceModule. Entries hold 10 * codeword + bit, with
 * codewords counting from 1, so 0 means unassigned.
 */
using GARSALIX.Components.PDF4NET.Win;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class AssemblyStream
    {
        private int rows;
        private int columns;
        private int[] placement;

        internal AssemblyStream()
        {
        }

        /// <summary>
        /// Wraps positions above or left of the grid to the opposite edge with a shift; the row is
        /// wrapped first, so a column it pushes negative is wrapped too.
        /// </summary>
        private void PlaceModule(int row, int column, int codeword, int bit)
        {
            if (row < 0)
            {
                row += this.rows;
                // E.g. rows = 10: (10 + 4) % 8 = 6, so the column moves by -2 and (-1, 5) lands on
                // (9, 3).
                column = column + 4 - (this.rows + 4) % 8;
            }
            if (column < 0)
            {
                column += this.columns;
                row = row + 4 - (this.columns + 4) % 8;
            }
            // Codeword 3, bit 5 is stored as 35.
            this.placement[row * this.columns + column] = 10 * codeword + bit;
        }

        /// <summary>
        /// Bits 1 to 8 fill the 3-by-3 block ending at (row, column), except its top-right cell;
        /// parts off the grid wrap through PlaceModule.
        /// </summary>
        private void PlaceUtah(int row, int column, int codeword)
        {
            PlaceModule(row - 2, column - 2, codeword, 1);
            PlaceModule(row - 2, column - 1, codeword, 2);
            PlaceModule(row - 1, column - 2, codeword, 3);
            PlaceModule(row - 1, column - 1, codeword, 4);
            PlaceModule(row - 1, column, codeword, 5);
            PlaceModule(row, column - 2, codeword, 6);
            PlaceModule(row, column - 1, codeword, 7);
            PlaceModule(row, column, codeword, 8);
        }

        /// <summary>
        /// Corner shapes split one codeword between the bottom-left and top-right edges of the
        /// grid.
        /// </summary>
        private void PlaceCornerA(int codeword)
        {
            PlaceModule(this.rows - 1, 0, codeword, 1);
            PlaceModule(this.rows - 1, 1, codeword, 2);
            PlaceModule(this.rows - 1, 2, codeword, 3);
            PlaceModule(0, columns - 2, codeword, 4);
            PlaceModule(0, columns - 1, codeword, 5);
            PlaceModule(1, columns - 1, codeword, 6);
            PlaceModule(2, columns - 1, codeword, 7);
            PlaceModule(3, columns - 1, codeword, 8);
        }

        private void PlaceCornerB(int codeword)
        {
            PlaceModule(this.rows - 3, 0, codeword, 1);
            PlaceModule(this.rows - 2, 0, codeword, 2);
            PlaceModule(this.rows - 1, 0, codeword, 3);
            PlaceModule(0, columns - 4, codeword, 4);
            PlaceModule(0, columns - 3, codeword, 5);
            PlaceModule(0, columns - 2, codeword, 6);
            PlaceModule(0, columns - 1, codeword, 7);
            PlaceModule(1, columns - 1, codeword, 8);
        }

        private void PlaceCornerC(int codeword)
        {
            PlaceModule(this.rows - 3, 0, codeword, 1);
            PlaceModule(this.rows - 2, 0, codeword, 2);
            PlaceModule(this.rows - 1, 0, codeword, 3);
            PlaceModule(0, columns - 2, codeword, 4);
            PlaceModule(0, columns - 1, codeword, 5);
            PlaceModule(1, columns - 1, codeword, 6);
            PlaceModule(2, columns - 1, codeword, 7);
            PlaceModule(3, columns - 1, codeword, 8);
        }

        private void PlaceCornerD(int codeword)
        {
            PlaceModule(this.rows - 1, 0, codeword, 1);
            PlaceModule(this.rows - 1, columns - 1, codeword, 2);
            PlaceModule(0, columns - 3, codeword, 3);
            PlaceModule(0, columns - 2, codeword, 4);
            PlaceModule(0, columns - 1, codeword, 5);
            PlaceModule(1, columns - 3, codeword, 6);
            PlaceModule(1, columns - 2, codeword, 7);
            PlaceModule(1, columns - 1, codeword, 8);
        }

        internal int[] UncheckAspect(int rows, int columns)
        {
            this.rows = rows;
            this.columns = columns;
            // Replaced on each call; cell (r, c) sits at r * columns + c.
            placement = new int[rows * columns];

            for (int i = 0; i < rows; i++)
            {
                for (int j = 0; j < columns; j++)
                {
                    placement[i * columns + j] = 0;
                }
            }

            // index is the next codeword number; x is the row and y the column, starting at row 4
            // of column 0.
            int index = 1;
            int x = 4;
            int y = 0;
            do
            {
                // columns % 8 == 4 implies columns % 4 == 0, so corners B and C never both run in
                // one pass.
                if (x == rows && y == 0)
                {
                    PlaceCornerA(index++);
                }
                if (x == rows - 2 && y == 0 && columns % 4 != 0)
                {
                    PlaceCornerB(index++);
                }
                if (x == rows - 2 && y == 0 && columns % 8 == 4)
                {
                    PlaceCornerC(index++);
                }
                if (x == rows + 4 && y == 2 && columns % 8 == 0)
                {
                    PlaceCornerD(index++);
                }
                // Up-right sweep, two rows and columns per step; cells a corner shape already took
                // are skipped.
                do
                {
                    if (x < rows && y >= 0 && placement[x * columns + y] == 0)
                    {
                        PlaceUtah(x, y, index++);
                    }
                    x -= 2;
                    y += 2;
                } while (x >= 0 && y < columns);
                x++;
                y += 3;

                do
                {
                    if (x >= 0 && y < columns && placement[x * columns + y] == 0)
                    {
                        PlaceUtah(x, y, index++);
                    }
                    x += 2;
                    y -= 2;
                } while (x < rows && y >= 0);
                // The outer loop ends only once x and y are both past the grid.
                x += 3;
                y++;
            } while (x < rows || y < columns);

            // If no codeword reached the bottom-right cell, it and the cell at (rows - 2, columns
            // - 2) get 1, which no label can equal since labels are at least 11.
            if (placement[rows * columns - 1] == 0)
            {
                placement[rows * columns - 1] = 1;
                placement[rows * columns - columns - 2] = 1;
            }

            return placement;
        }
    }
}
