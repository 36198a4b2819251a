/*
 * Builds a placement map for a grid of rows by columns. LoadOutline sets the grid size, fills the
 * flat array, and then sweeps the grid diagonally, first up-right and then down-left. At each free
 * cell it places an eight-module codeword pattern and counts codewords in sweep order. At certain
 * positions one of four corner patterns replaces the standard pattern. Every helper writes through
 * PlaceModule into the shared fields, so the helpers are only valid during a LoadOutline call.
 */
namespace GARSALIX.Applications.PDFXplorer
{
	public class ProcessLayout
	{
		/// <summary>
		/// Set by LoadOutline and read by PlaceModule and the corner helpers to wrap coordinates
		/// and to address cells measured from the bottom edge.
		/// </summary>
		private int rowCount;
		private int columnCount;
		/// <summary>
		/// Flat row-major grid: the cell at (row, column) is at row * columnCount + column.
		/// LoadOutline replaces this array on each call.
		/// </summary>
		private int[] placement;

		internal ProcessLayout()
		{
		}

		/// <summary>
		/// Negative coordinates wrap around. A negative row gains rowCount, so row -1 in a 10-row
		/// grid becomes 9, and the column shifts by a looked-up amount minus (rowCount + offset)
		/// modulo a divisor. A negative column wraps the same way and adjusts the row. Coordinates
		/// at or above the grid size are not wrapped, so callers must keep them below rowCount and
		/// columnCount.
		/// </summary>
		private void PlaceModule(int row, int column, int codeword, int bit)
		{
			if (row < QueueHelper.SearchFile(1273429))
			{
				row += this.rowCount;
				column = column + QueueHelper.SearchFile(1273433) - ((this.rowCount + QueueHelper.SearchFile(1273437)) % QueueHelper.SearchFile(1273441));
			}
			if (column < QueueHelper.SearchFile(1273445))
			{
				column += this.columnCount;
				row = row + QueueHelper.SearchFile(1273449) - ((this.columnCount + QueueHelper.SearchFile(1273453)) % QueueHelper.SearchFile(1273457));
			}
			// The cell stores codeword and bit as one number, factor * codeword + bit, so a reader
			// can recover both from it.
			this.placement[row * this.columnCount + column] = QueueHelper.SearchFile(1273461) * codeword + bit;
		}

		/// <summary>
		/// Places the eight bits of one codeword at fixed offsets above and to the left of (row,
		/// column), with (row, column) itself taking one bit. Offsets that go negative are wrapped
		/// by PlaceModule.
		/// </summary>
		private void PlaceStandard(int row, int column, int codeword)
		{
			PlaceModule(row - QueueHelper.SearchFile(1273465), column - QueueHelper.SearchFile(1273469), codeword, QueueHelper.SearchFile(1273473));
			PlaceModule(row - QueueHelper.SearchFile(1273477), column - QueueHelper.SearchFile(1273481), codeword, QueueHelper.SearchFile(1273485));
			PlaceModule(row - QueueHelper.SearchFile(1273489), column - QueueHelper.SearchFile(1273493), codeword, QueueHelper.SearchFile(1273497));
			PlaceModule(row - QueueHelper.SearchFile(1273501), column - QueueHelper.SearchFile(1273505), codeword, QueueHelper.SearchFile(1273509));
			PlaceModule(row - QueueHelper.SearchFile(1273513), column, codeword, QueueHelper.SearchFile(1273517));
			PlaceModule(row, column - QueueHelper.SearchFile(1273521), codeword, QueueHelper.SearchFile(1273525));
			PlaceModule(row, column - QueueHelper.SearchFile(1273529), codeword, QueueHelper.SearchFile(1273533));
			PlaceModule(row, column, codeword, QueueHelper.SearchFile(1273537));
		}

		/// <summary>
		/// Eight modules: three measured up from the bottom row in fixed columns, and five in fixed
		/// rows measured back from the last column. LoadOutline uses this pattern instead of
		/// PlaceStandard at its first corner case.
		/// </summary>
		private void PlaceCorner1(int codeword)
		{
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273541), QueueHelper.SearchFile(1273545), codeword, QueueHelper.SearchFile(1273549));
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273553), QueueHelper.SearchFile(1273557), codeword, QueueHelper.SearchFile(1273561));
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273565), QueueHelper.SearchFile(1273569), codeword, QueueHelper.SearchFile(1273573));
			PlaceModule(QueueHelper.SearchFile(1273577), columnCount - QueueHelper.SearchFile(1273581), codeword, QueueHelper.SearchFile(1273585));
			PlaceModule(QueueHelper.SearchFile(1273589), columnCount - QueueHelper.SearchFile(1273593), codeword, QueueHelper.SearchFile(1273597));
			PlaceModule(QueueHelper.SearchFile(1273601), columnCount - QueueHelper.SearchFile(1273605), codeword, QueueHelper.SearchFile(1273609));
			PlaceModule(QueueHelper.SearchFile(1273613), columnCount - QueueHelper.SearchFile(1273617), codeword, QueueHelper.SearchFile(1273621));
			PlaceModule(QueueHelper.SearchFile(1273625), columnCount - QueueHelper.SearchFile(1273629), codeword, QueueHelper.SearchFile(1273633));
		}

		/// <summary>
		/// Same three-plus-five layout as PlaceCorner1 with its own offsets and bit numbers.
		/// LoadOutline uses it for the second corner test.
		/// </summary>
		private void PlaceCorner2(int codeword)
		{
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273637), QueueHelper.SearchFile(1273641), codeword, QueueHelper.SearchFile(1273645));
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273649), QueueHelper.SearchFile(1273653), codeword, QueueHelper.SearchFile(1273657));
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273661), QueueHelper.SearchFile(1273665), codeword, QueueHelper.SearchFile(1273669));
			PlaceModule(QueueHelper.SearchFile(1273673), columnCount - QueueHelper.SearchFile(1273677), codeword, QueueHelper.SearchFile(1273681));
			PlaceModule(QueueHelper.SearchFile(1273685), columnCount - QueueHelper.SearchFile(1273689), codeword, QueueHelper.SearchFile(1273693));
			PlaceModule(QueueHelper.SearchFile(1273697), columnCount - QueueHelper.SearchFile(1273701), codeword, QueueHelper.SearchFile(1273705));
			PlaceModule(QueueHelper.SearchFile(1273709), columnCount - QueueHelper.SearchFile(1273713), codeword, QueueHelper.SearchFile(1273717));
			PlaceModule(QueueHelper.SearchFile(1273721), columnCount - QueueHelper.SearchFile(1273725), codeword, QueueHelper.SearchFile(1273729));
		}

		/// <summary>
		/// A third variant of the three-plus-five corner layout, chosen by LoadOutline when columns
		/// modulo a divisor matches a set value.
		/// </summary>
		private void PlaceCorner3(int codeword)
		{
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273733), QueueHelper.SearchFile(1273737), codeword, QueueHelper.SearchFile(1273741));
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273745), QueueHelper.SearchFile(1273749), codeword, QueueHelper.SearchFile(1273753));
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273757), QueueHelper.SearchFile(1273761), codeword, QueueHelper.SearchFile(1273765));
			PlaceModule(QueueHelper.SearchFile(1273769), columnCount - QueueHelper.SearchFile(1273773), codeword, QueueHelper.SearchFile(1273777));
			PlaceModule(QueueHelper.SearchFile(1273781), columnCount - QueueHelper.SearchFile(1273785), codeword, QueueHelper.SearchFile(1273789));
			PlaceModule(QueueHelper.SearchFile(1273793), columnCount - QueueHelper.SearchFile(1273797), codeword, QueueHelper.SearchFile(1273801));
			PlaceModule(QueueHelper.SearchFile(1273805), columnCount - QueueHelper.SearchFile(1273809), codeword, QueueHelper.SearchFile(1273813));
			PlaceModule(QueueHelper.SearchFile(1273817), columnCount - QueueHelper.SearchFile(1273821), codeword, QueueHelper.SearchFile(1273825));
		}

		/// <summary>
		/// A different split: one module near the bottom in a fixed column, one near the bottom
		/// measured from the last column, and six in fixed rows measured from the last column.
		/// </summary>
		private void PlaceCorner4(int codeword)
		{
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273829), QueueHelper.SearchFile(1273833), codeword, QueueHelper.SearchFile(1273837));
			PlaceModule(this.rowCount - QueueHelper.SearchFile(1273841), columnCount - QueueHelper.SearchFile(1273845), codeword, QueueHelper.SearchFile(1273849));
			PlaceModule(QueueHelper.SearchFile(1273853), columnCount - QueueHelper.SearchFile(1273857), codeword, QueueHelper.SearchFile(1273861));
			PlaceModule(QueueHelper.SearchFile(1273865), columnCount - QueueHelper.SearchFile(1273869), codeword, QueueHelper.SearchFile(1273873));
			PlaceModule(QueueHelper.SearchFile(1273877), columnCount - QueueHelper.SearchFile(1273881), codeword, QueueHelper.SearchFile(1273885));
			PlaceModule(QueueHelper.SearchFile(1273889), columnCount - QueueHelper.SearchFile(1273893), codeword, QueueHelper.SearchFile(1273897));
			PlaceModule(QueueHelper.SearchFile(1273901), columnCount - QueueHelper.SearchFile(1273905), codeword, QueueHelper.SearchFile(1273909));
			PlaceModule(QueueHelper.SearchFile(1273913), columnCount - QueueHelper.SearchFile(1273917), codeword, QueueHelper.SearchFile(1273921));
		}

		/// <summary>
		/// Sets the grid size, pre-fills every cell, and starts the sweep at a looked-up position.
		/// Each pass of the outer loop checks the four corner cases, runs one up-right diagonal and
		/// one down-left diagonal, and moves the start point. The method returns the same array it
		/// stores in the field.
		/// </summary>
		internal int[] LoadOutline(int rows, int columns)
		{
			this.rowCount = rows;
			this.columnCount = columns;
			placement = new int[rows * columns];
			// Pre-filling lets the sweep tell assigned cells from free ones by comparing each cell
			// with a looked-up value.
			for (int i = QueueHelper.SearchFile(1273925); i < rows; i += QueueHelper.SearchFile(1273941))
			{
				for (int j = QueueHelper.SearchFile(1273929); j < columns; j += QueueHelper.SearchFile(1273937))
					placement[i * columns + j] = QueueHelper.SearchFile(1273933);
			}
			// Every placement adds a looked-up step to this counter, so codeword numbers follow
			// sweep order.
			int codeword = QueueHelper.SearchFile(1273945);
			int row = QueueHelper.SearchFile(1273949);
			int column = QueueHelper.SearchFile(1273953);
			do
			{
				// Each corner test is a conditional: if the position test fails, it falls back to
				// a looked-up flag. If the test passes, the corner pattern is placed and the
				// counter advances. All four tests run before each diagonal.
				if (row == rows ? column == QueueHelper.SearchFile(1273957) : QueueHelper.SearchFile(1273961) != 0)
				{
					PlaceCorner1(codeword);
					codeword += QueueHelper.SearchFile(1273965);
				}
				// The second and third corners share a position test of row = rows minus a
				// looked-up amount with column 0. They differ only in columns modulo a divisor:
				// one needs a remainder above a value and the other a remainder equal to one.
				if ((row == rows - QueueHelper.SearchFile(1273969) && column == 0)
					? (uint)(columns % QueueHelper.SearchFile(1273973)) > (uint)QueueHelper.SearchFile(1273977)
					: QueueHelper.SearchFile(1273981) != 0)
				{
					PlaceCorner2(codeword);
					codeword += QueueHelper.SearchFile(1273985);
				}
				if ((row == rows - QueueHelper.SearchFile(1273989) && column == 0)
					? columns % QueueHelper.SearchFile(1273993) == QueueHelper.SearchFile(1273997)
					: QueueHelper.SearchFile(1274001) != 0)
				{
					PlaceCorner3(codeword);
					codeword += QueueHelper.SearchFile(1274005);
				}
				// The fourth corner is tested at a row past the grid, rows plus a looked-up
				// amount, in a set column. That position arises only after the start point moves
				// below the last row.
				if ((row == rows + QueueHelper.SearchFile(1274009) && column == QueueHelper.SearchFile(1274013))
					? columns % QueueHelper.SearchFile(1274017) == QueueHelper.SearchFile(1274021)
					: QueueHelper.SearchFile(1274025) != 0)
				{
					PlaceCorner4(codeword);
					codeword += QueueHelper.SearchFile(1274029);
				}
				// Up-right diagonal: a standard codeword goes only at in-grid positions whose cell
				// still holds the compared value. Each step moves row down and column up by
				// looked-up amounts, and the loop ends once row drops below a bound (using a flag)
				// or column reaches columns.
				do
				{
					if ((row < rows && column >= QueueHelper.SearchFile(1274033))
						? placement[(row * columns) + column] == QueueHelper.SearchFile(1274037)
						: QueueHelper.SearchFile(1274041) != 0)
					{
						PlaceStandard(row, column, codeword);
						codeword += QueueHelper.SearchFile(1274045);
					}
					row -= QueueHelper.SearchFile(1274049);
					column += QueueHelper.SearchFile(1274053);
				}
				while (row < QueueHelper.SearchFile(1274057) ? QueueHelper.SearchFile(1274061) != 0 : column < columns);
				// Shifts the start point past the diagonal that just ended before the sweep
				// reverses direction.
				row += QueueHelper.SearchFile(1274065);
				column += QueueHelper.SearchFile(1274069);
				// Down-left diagonal, the mirror of the previous loop. It places codewords at free
				// in-grid cells and stops by a looked-up flag once row reaches rows, or otherwise
				// by a test on column.
				do
				{
					if ((row >= QueueHelper.SearchFile(1274073) && column < columns)
						? placement[(row * columns) + column] == QueueHelper.SearchFile(1274077)
						: QueueHelper.SearchFile(1274081) != 0)
					{
						PlaceStandard(row, column, codeword);
						codeword += QueueHelper.SearchFile(1274085);
					}
					row += QueueHelper.SearchFile(1274089);
					column -= QueueHelper.SearchFile(1274093);
				}
				while (row >= rows ? QueueHelper.SearchFile(1274105) != 0 : (column < QueueHelper.SearchFile(1274097) ? 1 : 0) == QueueHelper.SearchFile(1274101));
				// Moves to the next diagonal start. The outer loop continues while the start row
				// is inside the grid (subject to a flag) or, past the bottom, while column is
				// still below columns.
				row += QueueHelper.SearchFile(1274109);
				column += QueueHelper.SearchFile(1274113);
			}
			while (row < rows ? QueueHelper.SearchFile(1274117) != 0 : column < columns);
			// Index rows * columns - k counts back from the last cell, and the second index is the
			// same offset one row up. If the last-cell check matches a looked-up value, both cells
			// get fixed values.
			if (placement[(rows * columns) - QueueHelper.SearchFile(1274121)] == QueueHelper.SearchFile(1274125))
			{
				placement[(rows * columns) - QueueHelper.SearchFile(1274129)] = QueueHelper.SearchFile(1274133);
				placement[(rows * columns) - columns - QueueHelper.SearchFile(1274137)] = QueueHelper.SearchFile(1274141);
			}
			return placement;
		}

	}
}
