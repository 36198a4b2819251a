using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a flow content with tables.
	/// </summary>
	public partial class PDFFlowTableContent
	{
		/// <summary>
		/// This method recalculates the address of <see cref="PDFFlowTableCell"/>s.
		/// </summary>
		private void BuildCellAddresses()
		{
			this.spannedCells.Clear();
			this.cellAddresses = new List<byte[]>();
			for (int i = 0; i < this.rows.Count; i++)
			{
				this.cellAddresses.Add(new byte[this.columns.Length]);
			}

			bool spaceIsNotFree = false;
			for (int i_r = 0; i_r < this.rows.Count; i_r++)
			{
				PDFFlowTableRow r = this.rows[i_r];
				for (int i_c = 0; i_c < r.Cells.Count; i_c++)
				{
					PDFFlowTableCell c = r.Cells[i_c];
					if (c.ColSpan > 1 || c.RowSpan > 1)
					{
						// Entry av becomes the grid column of the i_c-th free slot in this row.
						// Slots already covered by an earlier span (value 1) are skipped, so a
						// cell's index in Cells is not its column.
						int av = -1;
						int cv = -1;
						for (int v = 0; v < this.columns.Length; v++)
						{
							if (this.cellAddresses[i_r][v] != (byte)1)
							{
								cv++;
								if (cv == i_c)
								{
									av = v;
									break;
								}
							}
						}

						if (av >= 0)
						{
							int imaxR = Math.Min(this.rows.Count, i_r + (int)c.RowSpan);
							int imaxC = Math.Min(this.columns.Length, av + (int)c.ColSpan);
							
							// A span clipped by the table edge down to one row and one column is
							// treated as a plain cell.
							if ((imaxR - i_r > 1) || (imaxC - av > 1))
							{
								spaceIsNotFree = false;
								for (int ir = i_r; ir < imaxR && !spaceIsNotFree; ir++)
								{
									for (int iav = av; iav < imaxC && !spaceIsNotFree; iav++)
									{
										// A slot that is already taken marks a clash, and this
										// cell is then not registered as spanned.
										spaceIsNotFree = this.cellAddresses[ir][iav] != (byte)0;
									}
								}

								if (!spaceIsNotFree)
								{
									for (int ir = i_r; ir < imaxR; ir++)
									{
										for (int iav = av; iav < imaxC; iav++)
										{
											this.cellAddresses[ir][iav] = (byte)1;
										}
									}
									// In the grid, 0 is a free slot, 1 is a slot covered by a
									// span, and 2 is the slot where a spanned cell is anchored at
									// its top-left corner.
									this.cellAddresses[i_r][av] = (byte)2;

									CellSpan sCell = new CellSpan();
									sCell.cell = c;
									sCell.row = i_r;
									sCell.column = av;
									sCell.rowSpan = imaxR - i_r;
									sCell.colSpan = imaxC - av;
									this.spannedCells[c] = sCell;
								}
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Caculate column widths of the table.
		/// </summary>
		/// <param name="availableWidth">Content width available for the table.</param>
		/// <returns>The table width.</returns>
		private double CalculateColumnWidths(double availableWidth)
		{
			// Fixed width columns
			double fixedWidthTotal = 0.0;
			double nullWidthCounter = 0.0;
			int i = 0;
			for (i = 0; i < this.columns.Length; i++)
			{
				if (!this.columns[i].WidthIsRelativeToTable)
				{
					this.columnWidths[i] = this.columns[i].Width;
					fixedWidthTotal += this.columnWidths[i];
				}

				// A column counts as zero-width when its Width is 0. It receives a share of the
				// space left after the fixed and relative columns.
				if (this.columns[i].Width == 0.0)
				{
					nullWidthCounter++;
				}
			}

			if (fixedWidthTotal > availableWidth)
			{
				throw new Core.Exceptions.PDFInvalidFlowLayoutException(Win.TreeNodeStack.SortEmulator(98686));
			}

			// Relative width columns					
			double relativeWidthTotal = fixedWidthTotal;
			for (i = 0; i < this.columns.Length; i++)
			{
				if (this.columns[i].WidthIsRelativeToTable)
				{
					this.columnWidths[i] = availableWidth * columns[i].Width / 100.0;
					relativeWidthTotal += this.columnWidths[i];
				}
			}

			// The 0.1 tolerance lets relative widths that add up to 100% pass despite
			// floating-point rounding.
			if (relativeWidthTotal - availableWidth > 0.1)
			{
				throw new Core.Exceptions.PDFInvalidFlowLayoutException(Win.TreeNodeStack.SortEmulator(98686));
			}

			// Null width columns
			if (nullWidthCounter > 0)
			{
				// Example: with 500 available, 400 already used and two zero-width columns, each
				// of them gets 50.
				double avgWidth = (availableWidth - relativeWidthTotal) / nullWidthCounter;

				for (i = 0; i < this.columns.Length; i++)
				{
					if (this.columns[i].Width == 0.0)
					{
						this.columnWidths[i] = avgWidth;
					}
				}
				relativeWidthTotal += avgWidth * nullWidthCounter;
			}

			// The zero-width columns are counted in the returned table width.
			return relativeWidthTotal;
		}

		/// <summary>
		/// Update the row's height cantileverd to the height of each <see cref="PDFFlowTableCell"/>.
		/// </summary>
		/// <param name="availableHeight">Available height for the table.</param>
		private void CalculateRowHeights(double availableHeight)
		{
			CellSpan sCell = null;

			for (int iRow = this.firstRowIndex; iRow < this.layoutRows.Count; iRow++)
			{
				this.rowHeights[iRow] = this.layoutRows[iRow].MinHeight;
			}

			// The loop counter advances only at the bottom of the body, so every row is measured
			// once, starting from the first row that has not been placed yet.
			for (int iRow = this.firstRowIndex; iRow < this.layoutRows.Count; /*DO NOT increment iRow on this line*/)
			{
				double rowHeight = this.rowHeights[iRow];
				double cellHeight = 0.0;

				for (int column = 0; column < this.columns.Length; column++)
				{
					PDFFlowTableCell cell = this.GetCell(iRow, column);
					if (cell != null)
					{
						// calculate the max available width for the cell
						double maxwidth = 0;
						// The width offered to a cell is the sum of the columns it spans. Example:
						// a column span of 2 over widths 40 and 60 gives 100.
						int iMax = Math.Min(column + (int)cell.ColSpan, this.columns.Length);
						for (int i = column; i < iMax; i++)
						{
							maxwidth += this.columnWidths[i];
						}

						// here we update the height of the row
						cellHeight = cell.AllocateStore(maxwidth);
						if (this.spannedCells.ContainsKey(cell))
						{
							sCell = this.spannedCells[cell];
							sCell.width = maxwidth;
							sCell.height = 0.0;

							// The span stops at the last layout row, so a row span reaching past
							// the table's end adds only the rows that exist.
							iMax = Math.Min(iRow + (int)cell.RowSpan, this.layoutRows.Count);
							for (int i = iRow; i < iMax; i++)
							{
								sCell.height += this.rowHeights[i];
							}

							// if the content needs more than the spanned rows, then use the content height
							if (sCell.height < cellHeight)
							{
								sCell.height = cellHeight;
							}

							// A cell that spans several rows adds its height through the final
							// pass over spanned cells, so here it must not raise a single row's
							// height.
							if (sCell.rowSpan > 1)
							{
								cellHeight = 0;
							}
						}
					}

					if (cellHeight > rowHeight)
					{
						rowHeight = cellHeight;
					}
				}

				if (rowHeight > this.rowHeights[iRow])
				{
					this.rowHeights[iRow] = rowHeight;
				}
				iRow++;
			}

			// final checks, we need to check that all spanned cells have the proper height
			double totalHeight = 0;
			foreach (CellSpan d in this.spannedCells.Values)
			{
				totalHeight = 0;
				for (int iRow = d.row; iRow < d.row + d.rowSpan; iRow++)
				{
					totalHeight += this.rowHeights[iRow];
				}

				if (d.height < totalHeight)
				{ // if the spanned rows are higher than the cell, then extend the cell to fill them
					d.height = totalHeight;
				}
				else
				{ // if the space of the cell is bigger than the last row height, then update it to fill the gap
					// A spanned cell taller than its rows gives the extra height to the last row
					// it spans. Example: rows of 10 and 10 with a cell needing 35 make the last
					// row 25.
					rowHeights[d.row + d.rowSpan - 1] += d.height - totalHeight;
				}
			}
		}

		/// <summary>
		/// Insert a new element to the position <paramref name="index"/> of the element array of rows' max free height.
		/// </summary>
		/// <param name="index">Location where the element should be inserted.</param>
		/// <param name="height">The element to insert in the array 'heights'.</param>
		private void InsertRowHeight(int index, double height)
		{
			double[] newHeights = new double[rowHeights.Length + 1];
			// The entries before the insertion point are copied as they are, and the entries from
			// index onward are moved one place right.
			Array.Copy(rowHeights, 0, newHeights, 0, index);
			Array.Copy(rowHeights, index, newHeights, index + 1, rowHeights.Length - index);
			newHeights[index] = height;
			rowHeights = newHeights;
		}

		/// <summary>
		/// Create a new row in the list of <see cref="PDFFlowTableCell"/>s' address to occupy the following row.
		/// </summary>
		/// <param name="rowIndex">Index of the row to the following the new row.</param>
		private void InsertAddressRow(int rowIndex)
		{
			byte[] newLine = new byte[columns.Length];
			// The new grid row starts as a copy of the row being split, so the continuation keeps
			// the same covered slots.
			Array.Copy(this.cellAddresses[rowIndex], newLine, newLine.Length);
			this.cellAddresses.Insert(rowIndex + 1, newLine);
		}

		/// <summary>
		/// Update the address of <see cref="PDFFlowTableCell"/>s in the following row.
		/// </summary>
		/// <param name="rowIndex">Index of the row to update its following row.</param>
		private void UpdateNextRowAddress(int rowIndex)
		{
			byte[] rowLine = this.cellAddresses[rowIndex + 1];
			bool allowModifyState = true;
			for (int i = 0; i < rowLine.Length; i++)
			{
				// In the row after a split, the first covered slot after a free slot or the row
				// start is made an anchor (2), so the continuation cell gets its own slot. Slots
				// after an existing anchor are left as they are.
				if (rowLine[i] == (byte)2)
				{
					allowModifyState = false;
				}

				if (rowLine[i] == (byte)1 && allowModifyState)
				{
					rowLine[i] = (byte)2;
					allowModifyState = false;
				}

				if (rowLine[i] == (byte)0)
				{
					allowModifyState = true;
				}
			}
		}

		/// <summary>
		/// Splits the contents of the table row into two rows.
		/// </summary>
		/// <param name="rowIndex">Index of the row.</param>
		/// <param name="rowSplitted">Indicates whether the row is full, i.e. the row does not contain cell that is smaller in width than the row.</param>
		/// <param name="availableHeight">The available height of the row.</param>
		/// <returns>Indicates if this is the last elements for the complete layout.</returns>
		private bool SplitSpannedCells(int rowIndex, bool rowSplitted, double availableHeight)
		{
			bool splited = rowSplitted;
			Dictionary<PDFFlowTableCell, CellSpan> sCellDictionary = new Dictionary<PDFFlowTableCell, CellSpan>();
			List<CellSpan> pendingCells = new List<CellSpan>();

			foreach (KeyValuePair<PDFFlowTableCell, CellSpan> keyValue in this.spannedCells)
			{
				CellSpan sCell = keyValue.Value;

				if (rowIndex >= sCell.row && rowIndex < sCell.row + sCell.rowSpan)
				{
					// A span whose last row is the break row, and which began above it, ends
					// exactly at the break, so it is kept whole. Every other span crossing the
					// break is split.
					if ((rowIndex == sCell.row + sCell.rowSpan - 1) && rowIndex != sCell.row && !rowSplitted)
					{
						sCellDictionary[keyValue.Key] = keyValue.Value;
					}
					else
					{
						pendingCells.Add(sCell);
					}
				}
				else
				{
					// When a row was split, the rows after it move down by one, so spans that
					// start after the break move down with them.
					if (sCell.row > rowIndex && rowSplitted)
					{
						sCell.row++;
					}
					sCellDictionary[keyValue.Key] = keyValue.Value;
				}
			}

			// The pending spans are handled left to right. Their order p is matched below against
			// the anchors in the next row's grid.
			pendingCells.Sort(new CellSpanColumnComparer());

			for (int p = 0; p < pendingCells.Count; p++)
			{
				CellSpan sCell = pendingCells[p];
				if (sCell.row <= rowIndex && rowIndex < sCell.row + sCell.rowSpan)
				{
					double cHeight = 0;
					int index = 0;
					for (index = sCell.row; index <= rowIndex; index++)
					{
						cHeight += this.rowHeights[index];
					}

					// Without a row split, the upper part of the cell may not be taller than the
					// space left on the page.
					if (!rowSplitted && cHeight > availableHeight)
					{
						cHeight = availableHeight;
					}

					PDFFlowTableCell[] cells = sCell.cell.ViewTextFile(sCell.width, cHeight);

					if (cells[0] == null || cells[0].RemoveWindow == true)
					{
						if (!rowSplitted)
						{
							// A cell that cannot be cut is kept as it is in the new dictionary and
							// moves whole to the next part.
							sCellDictionary[sCell.cell] = sCell; // won't split cell, reinsert into dictionary
							continue;
						}

						cells[0] = sCell.cell.GenerateWindow();
					}

					CellSpan pCell = new CellSpan();
					pCell.cell = cells[0];
					pCell.column = sCell.column;
					pCell.colSpan = sCell.colSpan;
					pCell.row = sCell.row;
					pCell.rowSpan = rowIndex - sCell.row + 1;
					pCell.width = sCell.width;
					pCell.height = cHeight;
					pCell.cell.ColSpan = (uint)pCell.colSpan;
					pCell.cell.RowSpan = (uint)pCell.rowSpan;

					CellSpan nCell = new CellSpan();
					nCell.cell = cells[1];
					nCell.column = sCell.column;
					nCell.colSpan = sCell.colSpan;
					nCell.row = rowIndex + 1;
					nCell.rowSpan = sCell.rowSpan - pCell.rowSpan;
					// After a row split, the continuation also covers the newly inserted row. A
					// part that would span zero rows is given at least one.
					if (rowSplitted || (nCell.rowSpan == 0))
					{
						nCell.rowSpan++;
					}
					nCell.width = sCell.width;
					nCell.height = sCell.height - cHeight;
					nCell.cell.ColSpan = (uint)nCell.colSpan;
					nCell.cell.RowSpan = (uint)nCell.rowSpan;

					sCellDictionary[cells[0]] = pCell;
					sCellDictionary[cells[1]] = nCell;

					// The break row is split only once, even when several spanned cells cross it.
					// The cells of that row that are not spanned move to the new row.
					if (!rowSplitted && !splited)
					{
						splited = true;
						rowHeights[rowIndex] = cHeight;
						InsertAddressRow(rowIndex);
						InsertRowHeight(rowIndex + 1, 0);
						layoutRows.Insert(rowIndex + 1, new PDFFlowTableRow()); 
						for (index = 0; index < layoutRows[rowIndex].Cells.Count; index++)
						{
							if (layoutRows[rowIndex].Cells[index] != sCell.cell)
							{
								layoutRows[rowIndex + 1].Cells.Add(layoutRows[rowIndex].Cells[index]);
							}
						}
					}
					UpdateNextRowAddress(rowIndex);

					byte[] rowLine = cellAddresses[rowIndex + 1];
					int rowLinePos = -1;
					int i_1 = 0;
					for (index = 0; index < rowLine.Length; index++)
					{
						if (rowLine[index] == (byte)2)
						{
							rowLinePos++;
							i_1++;
							// Only the p-th anchor in the next row takes this continuation cell.
							// The row is padded with nulls first, so the insert position exists.
							if (p == i_1 - 1)
							{
								while (rowLinePos > layoutRows[rowIndex + 1].Cells.Count)
								{
									layoutRows[rowIndex + 1].Cells.Add(null);
								}
								layoutRows[rowIndex + 1].Cells.Insert(rowLinePos, nCell.cell);
							}
						}

						if (rowLine[index] == (byte)0)
						{
							rowLinePos++;
						}
					}

					if (sCell.row == rowIndex)
					{
						int iCellPos = layoutRows[rowIndex].Cells.IndexOf(sCell.cell);
						layoutRows[rowIndex].Cells[iCellPos] = pCell.cell;
					}
					else
					{
						// The row holding the anchor is replaced by a copy before its cell is
						// swapped, so the row supplied by the caller keeps its original cell.
						PDFFlowTableRow row = layoutRows[sCell.row].AddBuilder();
						int iCellPos = layoutRows[sCell.row].Cells.IndexOf(sCell.cell);
						layoutRows[sCell.row] = row;
						row.Cells[iCellPos] = pCell.cell;
					}
				}
			}

			if (!rowSplitted && splited == true)
			{
				foreach (KeyValuePair<PDFFlowTableCell, CellSpan> keyValue in this.spannedCells)
				{
					if (keyValue.Value.row > rowIndex)
					{
						keyValue.Value.row++;
					}
				}
			}

			// From here on, only the rebuilt dictionary describes the spans, keyed by the new cell
			// parts.
			this.spannedCells = sCellDictionary;
			return splited;
		}

		/// <summary>
		/// Get <see cref="PDFFlowTableCell"/> according to the row index 
		/// <paramref name="rowIndex"/> and column index <paramref name="columnIndex"/>.
		/// </summary>
		/// <param name="rowIndex">Index of the row.</param>
		/// <param name="columnIndex">Index of the column.</param>
		/// <returns>The <see cref="PDFFlowTableCell"/>.</returns>
		private PDFFlowTableCell GetCell(int rowIndex, int columnIndex)
		{
			PDFFlowTableCell mgc = null;
			foreach (KeyValuePair<PDFFlowTableCell, CellSpan> keyValue in this.spannedCells)
			{
				if (rowIndex >= keyValue.Value.row)
				{
					if (rowIndex < keyValue.Value.row + keyValue.Value.rowSpan)
					{
						if (columnIndex >= keyValue.Value.column && columnIndex < keyValue.Value.column + keyValue.Value.colSpan)
						{
							// A slot inside a span but not at its anchor is drawn by the anchor
							// cell, so it returns null.
							if (rowIndex == keyValue.Value.row && columnIndex == keyValue.Value.column)
							{
								return keyValue.Key;
							}
							else
							{
								return null;
							}
						}
					}
				}
			}

			if (rowIndex >= this.layoutRows.Count || columnIndex >= this.columns.Length)
			{
				return null;
			}

			int cellPos = -1;
			// Covered slots hold no entry in Cells, so the cell's position is the number of
			// non-covered slots up to the column, counting from zero.
			for (int i = 0; i <= columnIndex; i++)
			{
				if (cellAddresses[rowIndex][i] != 1)
				{
					cellPos++;
				}
			}

			if (cellPos >= 0)
			{
				if (cellPos < this.layoutRows[rowIndex].Cells.Count)
				{
					mgc = this.layoutRows[rowIndex].Cells[cellPos];
				}
			}

			return mgc;
		}

		/// <summary>
		/// Get column index of the <see cref="PDFFlowTableCell"/> <paramref name="cell"/>.
		/// </summary>
		/// <param name="cell">The <see cref="PDFFlowTableCell"/>.</param>
		/// <returns>The column index, return -1 if fail.</returns>
		internal int RebuildPartition(PDFFlowTableCell cell)
		{
			int cellPosition = -1;
			int rIndex = this.layoutRows.IndexOf(cell.Row);
			int cellIndex = cell.Row.Cells.IndexOf(cell);

			for (int column = 0; column < this.columns.Length; column++)
			{
				if (this.cellAddresses[rIndex][column] == (byte)2 || this.cellAddresses[rIndex][column] == (byte)0)
				{
					cellPosition++;
				}

				if (cellPosition == cellIndex && cellIndex >= 0)
				{
					return column;
				}
			}

			return -1;
		}

		/// <summary>
		/// Splits the <paramref name="row"/> into two rows
		/// such that the height of the first row does not exceed 
		/// the given <paramref name="maxHeight"/>.
		/// </summary>
		/// <param name="row">PDFFlowTableRow to split.</param>
		/// <param name="maxHeight">Maximum allowed height of the first row.</param>
		/// <returns>Splited two rows.</returns>
		internal PDFFlowTableRow[] ToggleCondition(PDFFlowTableRow row, double maxHeight)
		{
			PDFFlowTableRow firstRow = new PDFFlowTableRow();
			PDFFlowTableRow secondRow = new PDFFlowTableRow();
			firstRow.Background = secondRow.Background = row.Background;

			int rIndex = row.Table.layoutRows.IndexOf(row);
			bool isEmpty = false;

			PDFFlowTableCell[] cells = null;
			for (int column = 0; column < this.columns.Length; column++)
			{
				PDFFlowTableCell cell = this.GetCell(rIndex, column);
				if (cell != null)
				{
					CellSpan sCell = null;
					double cellWidth = columnWidths[column];
					if (this.spannedCells.ContainsKey(cell))
					{
						sCell = this.spannedCells[cell];
						cellWidth = sCell.width;
					}

					int index = layoutRows[rIndex].Cells.IndexOf(cell);
					// A spanned cell is never cut here. It stays whole in the first row and is
					// handled by SplitSpannedCells.
					if (row.Cells[index] != null && sCell == null)
					{
						cells = row.Cells[index].ViewTextFile(cellWidth, maxHeight);
					}
					else
					{
						cells = new PDFFlowTableCell[2];
					}

					if (cells[0] != null)
					{
						// The split counts only when at least one cell puts content into the first
						// part. Otherwise the whole row moves on.
						isEmpty = isEmpty || (cells[0].RemoveWindow == false); // if all returned cells are null the the row is empty
					}

					if (sCell != null)
					{
						cells[0] = sCell.cell;
					}

					firstRow.Cells.Add(cells[0]);
					if (sCell == null)
					{
						secondRow.Cells.Add(cells[1]);
					}
				}
			}

			PDFFlowTableRow[] splittedRows = new PDFFlowTableRow[2];
			if (isEmpty)
			{
				splittedRows[0] = firstRow;
				for (int i = 0; i < firstRow.Cells.Count; i++)
				{
					if (firstRow.Cells[i] != null)
					{
						if (firstRow.Cells[i].Borders != null)
						{
							if (firstRow.Cells[i].Borders.Bottom != null)
							{
								// The cut edges lose their borders, so no line is drawn across the
								// break in the middle of a cell.
								firstRow.Cells[i].Borders.Bottom = null;
								firstRow.Cells[i].Borders.CleanProcess = false;
							}
						}
					}
				}

				splittedRows[1] = secondRow;
				for (int i = 0; i < secondRow.Cells.Count; i++)
				{
					if (secondRow.Cells[i] != null)
					{
						if (secondRow.Cells[i].Borders != null)
						{
							if (secondRow.Cells[i].Borders.Top != null)
							{
								secondRow.Cells[i].Borders.Top = null;
								secondRow.Cells[i].Borders.EditPath = false;
							}
						}
					}
				}
			}
			else
			{
				splittedRows[0] = null;
				splittedRows[1] = row;

				for (int i = 0; i < row.Cells.Count; i++)
				{
					if (row.Cells[i] != null)
					{
						// When the split fails, the row goes on unchanged, and its cells point
						// back to it again.
						row.Cells[i].Row = row;
					}
				}
			}

			return (splittedRows);
		}

		/// <summary>
		/// Publishes the tag infor in the old content to table content.
		/// </summary>
		/// <param name="parentElement">Parent element of the structure element.</param>
		internal override void PublishDomain(LogicalStructure.PDFStructureElement parentElement)
		{
			if (this.structureElement == null)
			{
				this.structureElement = new LogicalStructure.PDFStructureElement(Win.TreeNodeStack.SortEmulator(98862));
			}
			parentElement.AppendChild(this.structureElement);

			// The header rows are tagged first, so they come before the body rows under the
			// table's structure element.
			for (int i = 0; i < this.headerContent.Rows.Count; i++)
			{
				this.headerContent.Rows[i].ReduceFunction(this.structureElement);

				for (int j = 0; j < this.headerContent.Rows[i].Cells.Count; j++)
				{
					if (this.headerContent.Rows[i].Cells[j] != null)
					{
						this.headerContent.Rows[i].Cells[j].ExitTreeNode(this.headerContent.Rows[i].StructureElement, new LogicalStructure.PDFStructureElement(Win.TreeNodeStack.SortEmulator(98873)));
					}
				}
			}

			for (int i = 0; i < this.rows.Count; i++)
			{
				this.rows[i].ReduceFunction(this.structureElement);

				for (int j = 0; j < this.rows[i].Cells.Count; j++)
				{
					if (this.rows[i].Cells[j] != null)
					{
						this.rows[i].Cells[j].ExitTreeNode(this.rows[i].StructureElement, new LogicalStructure.PDFStructureElement(Win.TreeNodeStack.SortEmulator(86204)));
					}
				}
			}
		}
	}
}
