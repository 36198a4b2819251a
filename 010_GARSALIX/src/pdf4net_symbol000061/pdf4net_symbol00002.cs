/*
 * Computes the module placement grid of the Data Matrix ECC200 symbology: pdf4net_symbol00001
 * walks the numRows by numCols area in alternating up-right and down-left diagonal sweeps, placing
 * each codeword's eight bits in the standard shape or in one of four corner shapes. Each cell
 * receives 10 times the 1-based codeword number plus the bit number 1 to 8, so 35 means bit 5 of
 * codeword 3, and 0 means still empty.
 */
namespace pdf4net_symbol000061 {
					internal class pdf4net_symbol00002 {
						private int rows, columns;
						private int[] placement;

						public pdf4net_symbol00002() {
						}

						/// <summary>
						/// Wraps positions off the top or left edge: with rows = 10, row -1 becomes
						/// 9 and col shifts by 4 - (14 % 8) = -2; with columns = 12, col -2 becomes
						/// 10 and row shifts by 4 - (16 % 8) = 4.
						/// </summary>
						private void SetModule(int row, int col, int chr, int bit) {
							if (row < 0) {
								row += rows;
								col = col + 4 - (rows + 4) % 8;
							}
							if (col < 0) {
								col += columns;
								row = row + 4 - (columns + 4) % 8;
							}
							placement[row * columns + col] = 10 * chr + bit;
						}

						/// <summary>
						/// Places one codeword's eight bits above and left of (row, col): two in
						/// row-2, three in row-1 and three in row, numbered in that order.
						/// </summary>
						private void PlaceUtah(int row, int col, int chr) {
							SetModule(row - 2, col - 2, chr, 1);
							SetModule(row - 2, col - 1, chr, 2);
						               
							SetModule(row - 1, col - 2, chr, 3);
							SetModule(row - 1, col - 1, chr, 4);
							SetModule(row - 1, col    , chr, 5);
						               
							SetModule(row    , col - 2, chr, 6);
							SetModule(row    , col - 1, chr, 7);
							SetModule(row    , col    , chr, 8);
						}

						private void PlaceCorner1(int chr) {
							SetModule(rows - 1, 0    , chr, 1);
							SetModule(rows - 1, 1    , chr, 2);
							SetModule(rows - 1, 2    , chr, 3);
						               
							SetModule(0     , columns - 2, chr, 4);
							SetModule(0     , columns - 1, chr, 5);
							SetModule(1     , columns - 1, chr, 6);
							SetModule(2     , columns - 1, chr, 7);
							SetModule(3     , columns - 1, chr, 8);
						}

						private void PlaceCorner2(int chr) {
							SetModule(rows - 3, 0    , chr, 1);
							SetModule(rows - 2, 0    , chr, 2);
							SetModule(rows - 1, 0    , chr, 3);
						               
							SetModule(0     , columns - 4, chr, 4);
							SetModule(0     , columns - 3, chr, 5);
							SetModule(0     , columns - 2, chr, 6);
							SetModule(0     , columns - 1, chr, 7);
							SetModule(1     , columns - 1, chr, 8);
						}

						private void PlaceCorner3(int chr) {
							SetModule(rows - 3, 0    , chr, 1);
							SetModule(rows - 2, 0    , chr, 2);
							SetModule(rows - 1, 0    , chr, 3);
						               
							SetModule(0     , columns - 2, chr, 4);
							SetModule(0     , columns - 1, chr, 5);
							SetModule(1     , columns - 1, chr, 6);
							SetModule(2     , columns - 1, chr, 7);
							SetModule(3     , columns - 1, chr, 8);
						}

						private void PlaceCorner4(int chr) {
							SetModule(rows - 1, 0     , chr, 1);
							SetModule(rows - 1, columns - 1 , chr, 2);
							SetModule(0      , columns - 3 , chr, 3);
							SetModule(0      , columns - 2 , chr, 4);
							SetModule(0      , columns - 1 , chr, 5);
							SetModule(1      , columns - 3 , chr, 6);
							SetModule(1      , columns - 2 , chr, 7);
							SetModule(1      , columns - 1 , chr, 8);
						}

						public int[] pdf4net_symbol00001(int numRows, int numCols) {
							rows = numRows;
							columns = numCols;

							placement = new int[numRows * numCols];
							
							for (int i=0; i<numRows; ++i)
								for (int j=0; j<numCols; ++j)
									placement[i * numCols + j] = 0;

							int chr = 1;
							int row = 4, col = 0;
							do {
								if (row == numRows && col == 0)
									PlaceCorner1(chr++);
				                
								// Corners 2 and 3 never both fire: corner 2 needs numCols % 4 !=
								// 0, while corner 3 needs numCols % 8 == 4, which implies numCols
								// % 4 == 0.
								if (row == numRows - 2 && col == 0 && numCols % 4 != 0)
									PlaceCorner2(chr++);
				                
								if (row == numRows - 2 && col == 0 && numCols % 8 == 4)
									PlaceCorner3(chr++);
				                
								if (row == numRows + 4 && col == 2 && numCols % 8 == 0)
									PlaceCorner4(chr++);
				                
								do {
									// Cells already filled by a corner shape are skipped, and
									// positions outside the grid are only stepped over, so a sweep
									// may start or end past the edges.
									if (row < numRows && col >= 0 && placement[row * numCols + col] == 0)
										PlaceUtah(row, col, chr++);
									row -= 2;
									col += 2;
								} while (row >= 0 && col < numCols);
				                
								++row;
								col += 3;

								do {
									if (row >= 0 && col < numCols && placement[row * numCols + col] == 0)
										PlaceUtah(row, col, chr++);
									row += 2;
									col -= 2;
								} while(row < numRows && col >= 0);
				                
								row += 3;
								++col;
							} while(row < numRows || col < numCols);

							// When the walk leaves the bottom-right cell empty, it and the cell at
							// row numRows-2, column numCols-2 are both set to 1.
							if (placement[numRows * numCols - 1] == 0) {
								placement[numRows * numCols -1] = 1;
								placement[numRows * numCols - numCols - 2] = 1;
							}

							return placement;
						}
					}
}
