using System;
using System.Collections.Generic;
using System.Threading;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a flow content with tables.
	/// </summary>
	public partial class PDFFlowTableContent : PDFFlowContent
	{
		/// <summary>
		/// Represents a table cell's position.
		/// </summary>
		private class CellSpan 
		{
			/// <summary>
			/// Represents the cell object.
			/// </summary>
			internal PDFFlowTableCell cell;

			/// <summary>
			/// Represents the index of row where the cell is located.
			/// </summary>
			internal int row;

			/// <summary>
			/// Represents the index of column where the cell is located.
			/// </summary>
			internal int column;

			/// <summary>
			/// Represents the rowspan of the cell.
			/// </summary>
			internal int rowSpan;

			/// <summary>
			/// Represents the colspan of the cell.
			/// </summary>
			internal int colSpan;

			/// <summary>
			/// Represent the width of the cell.
			/// </summary>
			internal double width;

			/// <summary>
			/// Represent the height of the cell.
			/// </summary>
			internal double height;
		};

		/// <summary>
		/// Represent a comparer class for the list of <see cref="CellSpan"/>.
		/// </summary>
		private class CellSpanColumnComparer : IComparer<CellSpan>
		{
			/// <summary>
			/// Compare method.
			/// </summary>
			/// <param name="x">Instance of <see cref="CellSpan"/> class.</param>
			/// <param name="y">Instance of <see cref="CellSpan"/> class.</param>
			/// <returns>Indicates whether the <see cref="CellSpan.column"/> of x is bigger than that of y.</returns>
			public int Compare(CellSpan x, CellSpan y)
			{
				if (x.column < y.column) return -1;
				if (x.column > y.column) return 1;
				return 0;
			}
		}

		/// <summary>
		/// Represents the table content that owns this header content.
		/// </summary>
		private PDFFlowTableContent parentTable;

		/// <summary>
		/// Raised before drawing the content of a table's cell.
		/// This gives you the chance to draw over the field before
		/// the content of the cell is drawn.
		/// You can use this to create your own background or special margins.
		/// </summary>
		private EventHandler<PDFFlowTableCellDrawEventArgs> beforeCellDraw;

		/// <summary>
		/// Raised after drawing the content of a table's cell.
		/// This gives you the chance to draw over the field after
		/// the content of the cell is drawn.
		/// You can use this to create your own foreground or special margins.
		/// </summary>
		private EventHandler<PDFFlowTableCellDrawEventArgs> afterCellDraw;

		/// <summary>
		/// Represents the column definition.
		/// </summary>
		private PDFFlowTableColumn[] columns;

		/// <summary>
		/// Represents the splitted rows and <see cref="PDFFlowTableCell"/>s.
		/// </summary>
		private PDFFlowTableRowCollection layoutRows;

		/// <summary>
		/// Represents the calculated width of each columns.
		/// </summary>
		private double[] columnWidths;
        /// <summary>
        /// Represents the calculated height of each rows.
        /// </summary>
		private double[] rowHeights;

        /// <summary>
        /// Represents the addresses of <see cref="PDFFlowTableCell"/>s.
        /// </summary>
		private List<byte[]> cellAddresses = null;

        /// <summary>
        /// Represents the list of <see cref="CellSpan"/>.
        /// </summary>
		private Dictionary<PDFFlowTableCell, CellSpan> spannedCells = new Dictionary<PDFFlowTableCell, CellSpan>();

		/// <summary>
		/// Represents the flow content with header rows.
		/// </summary>
		private PDFFlowTableContent headerContent;

		/// <summary>
		/// Represents the rows in the flow content except header rows.
		/// </summary>
		private PDFFlowTableRowCollection rows;

		/// <summary>
		/// Represents the min height of table.
		/// </summary>
		private double minRowHeight;

		/// <summary>
		/// Represents the default <see cref="PDFFlowTableCell"/> in the table.
		/// </summary>
		private PDFFlowTableCell defaultCell = new PDFFlowTableStringCell();

		/// <summary>
		/// Represents the border of the table.
		/// </summary>
		private Graphics.PDFPen border = null;

		/// <summary>
		/// Represents output counter.
		/// </summary>
		private int outputCounter = 0;

		/// <summary>
		/// Represents the output stop flag.
		/// </summary>
		private int failedOutputCount = 0;
		
		/// <summary>
		/// Represents the index of first row to be drayn.
		/// </summary>
		private int firstRowIndex = 0;
		
		/// <summary>
		/// Represents the index of last row to be drayn.
		/// </summary>
		private int lastRowIndex = 0;

		/// <summary>
		/// Represents the flow content with tables.
		/// </summary>
		protected PDFFlowTableContent()
		{
			// The body rows are created even for a header table, whose own header content stays
			// null.
			this.rows = new PDFFlowTableRowCollection(this);
			defaultCell.InnerMargins = new PDFFlowContentMargins(1); 
		}

		/// <summary>
        /// Initializes a new instance of the <see cref="PDFFlowTableContent"/> class.
		/// </summary>
		/// <param name="columnCount">Specify the column count in the table.</param>
		public PDFFlowTableContent(int columnCount) : this()
		{
			if (columnCount <= 0)
			{
				throw new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(98878));
			}

			this.columns = new PDFFlowTableColumn[columnCount];
			for (int i = 0; i < columnCount; i++)
			{
				columns[i] = new PDFFlowTableColumn();
				// By default the columns share the width equally as percentages. Example: 4
				// columns are 25% each.
				columns[i].Width = 100.0 / (double)columnCount;
				columns[i].WidthIsRelativeToTable = true;
			}

			this.columnWidths = new double[columnCount];
			// The header is a child table with the same column array, so its layout uses the same
			// columns.
			this.headerContent = new PDFFlowTableContent(columns, this);
		}

		public PDFFlowTableContent(PDFFlowTableColumn[] columns) : this(columns, null)
		{
		}

		private PDFFlowTableContent(PDFFlowTableColumn[] columns, PDFFlowTableContent parentTable) : this()
		{
			if (columns == null)
			{
				throw new ArgumentNullException(Win.TreeNodeStack.SortEmulator(98901));
			}
			if (columns.Length == 0)
			{
				throw new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(98916));
			}

			for (int i = 0; i < columns.Length; i++)
			{
				if (columns[i] == null)
				{
					throw new ArgumentNullException(Win.TreeNodeStack.SortEmulator(98945) + i.ToString() + Win.TreeNodeStack.SortEmulator(76613));
				}
			}

			this.columns = columns;
			this.columnWidths = new double[columns.Length];
			// Only a top-level table gets a header table. This stops the header's own constructor
			// from creating headers without end.
			if (parentTable == null)
			{
				this.headerContent = new PDFFlowTableContent(columns, this);
			}

			this.parentTable = parentTable;
		}

		#region Attributes

			/// <summary>
			/// Gets the table content that owns this header content.
			/// </summary>
			internal PDFFlowTableContent ListMemory
			{
				get { return this.parentTable; }
			}

			/// <summary>
			/// Raised before drawing the content of a table's cell.
			/// This gives you the chance to draw over the field before
			/// the content of the cell is drawn.
			/// You can use this to create your own background or special margins.
			/// </summary>
			public event EventHandler<PDFFlowTableCellDrawEventArgs> BeforeCellDraw
			{
				add
				{
					EventHandler<PDFFlowTableCellDrawEventArgs> oldHandler;
					EventHandler<PDFFlowTableCellDrawEventArgs> assumedHandler = this.beforeCellDraw;
					do
					{
						oldHandler = assumedHandler;
						EventHandler<PDFFlowTableCellDrawEventArgs> newHandler = (EventHandler<PDFFlowTableCellDrawEventArgs>)Delegate.Combine(oldHandler, value);
						// Adding and removing handlers is lock-free: the new combined delegate is
						// stored only if no other thread changed the field in the meantime, and
						// otherwise the loop tries again.
						assumedHandler = Interlocked.CompareExchange<EventHandler<PDFFlowTableCellDrawEventArgs>>(ref this.beforeCellDraw, newHandler, oldHandler);
					} while (assumedHandler != oldHandler);
				}
				remove
				{
					EventHandler<PDFFlowTableCellDrawEventArgs> oldHandler;
					EventHandler<PDFFlowTableCellDrawEventArgs> assumedHandler = this.beforeCellDraw;
					do
					{
						oldHandler = assumedHandler;
						EventHandler<PDFFlowTableCellDrawEventArgs> newHandler = (EventHandler<PDFFlowTableCellDrawEventArgs>)Delegate.Remove(oldHandler, value);
						assumedHandler = Interlocked.CompareExchange<EventHandler<PDFFlowTableCellDrawEventArgs>>(ref this.beforeCellDraw, newHandler, oldHandler);
					} while (assumedHandler != oldHandler);
				}
			}

			/// <summary>
			/// Raised after drawing the content of a table's cell.
			/// This gives you the chance to draw over the field after
			/// the content of the cell is drawn.
			/// You can use this to create your own foreground or special margins.
			/// </summary>
			public event EventHandler<PDFFlowTableCellDrawEventArgs> AfterCellDraw
			{
				add
				{
					EventHandler<PDFFlowTableCellDrawEventArgs> oldHandler;
					EventHandler<PDFFlowTableCellDrawEventArgs> assumedHandler = this.afterCellDraw;
					do
					{
						oldHandler = assumedHandler;
						EventHandler<PDFFlowTableCellDrawEventArgs> newHandler = (EventHandler<PDFFlowTableCellDrawEventArgs>)Delegate.Combine(oldHandler, value);
						assumedHandler = Interlocked.CompareExchange<EventHandler<PDFFlowTableCellDrawEventArgs>>(ref this.afterCellDraw, newHandler, oldHandler);
					} while (assumedHandler != oldHandler);
				}
				remove
				{
					EventHandler<PDFFlowTableCellDrawEventArgs> oldHandler;
					EventHandler<PDFFlowTableCellDrawEventArgs> assumedHandler = this.afterCellDraw;
					do
					{
						oldHandler = assumedHandler;
						EventHandler<PDFFlowTableCellDrawEventArgs> newHandler = (EventHandler<PDFFlowTableCellDrawEventArgs>)Delegate.Remove(oldHandler, value);
						assumedHandler = Interlocked.CompareExchange<EventHandler<PDFFlowTableCellDrawEventArgs>>(ref this.afterCellDraw, newHandler, oldHandler);
					} while (assumedHandler != oldHandler);
				}
			}

			/// <summary>
			/// Gets or sets the columns definition.
			/// </summary>
			public PDFFlowTableColumn[] Columns
			{
				get { return columns; }
				internal set
				{
					columns = value;
				}
			}

			/// <summary>
			/// Gets the width of each columns.
			/// </summary>
			internal double[] DisconnectBitmap
			{
				get { return this.columnWidths; }
			}

			/// <summary>
			/// Gets the flow content with header rows.
			/// </summary>
			internal PDFFlowTableContent ListConnection
			{
				get { return this.headerContent; }
			}

			/// <summary>
			/// Gets a collection of header rows of the flow content.
			/// </summary>
			public PDFFlowTableRowCollection HeaderRows
			{
				get { return this.headerContent.Rows; }
			}

			/// <summary>
			/// Gets a collection a rows of the flow content.
			/// </summary>
			public PDFFlowTableRowCollection Rows
			{
				get { return this.rows; }
			}

			/// <summary>
			/// Gets or sets the min height of the flow content.
			/// </summary>
			public double MinRowHeight
			{
				get { return this.minRowHeight; }
				set
				{
					if (value < 0.0)
					{
						throw new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(98376));
					}
					this.minRowHeight = value;
				}
			}

			/// <summary>
			/// Gets or sets the default table cell to use to the table.
			/// </summary>
			public PDFFlowTableCell DefaultCell
			{
				get { return this.defaultCell; }
				set
				{
					this.defaultCell = value;
				}
			}

			/// <summary>
			/// Gets or sets the border to be applied to the cells of the table.
			/// </summary>
			public Graphics.PDFPen Border
			{
				get { return border; }
				set
				{
					border = value;
				}
			}

		#endregion

		/// <summary>
		/// Creates a new cell using the current table cell and defaultCell as the source.
		/// </summary>
		/// <param name="cellContent">Cell content.</param>
		/// <returns>Return created new cell.</returns>
		public PDFFlowTableCell CreateCell(object cellContent)
		{
			if (this.defaultCell == null)
			{
				throw new Core.Exceptions.PDFInvalidFlowLayoutException(Win.TreeNodeStack.SortEmulator(98401));
			}

			PDFFlowTableCell newCell = null;
			PDFFlowTableStringCell templateCell = this.defaultCell as PDFFlowTableStringCell;
			if (templateCell != null)
			{
				PDFFlowTableStringCell sCell = new PDFFlowTableStringCell();
				sCell.Background = templateCell.Background;
				sCell.Color = templateCell.Color;
				sCell.Content = templateCell.Content;
				sCell.Font = templateCell.Font;
				sCell.HorizontalAlign = templateCell.HorizontalAlign;
				sCell.DisconnectDisk = templateCell.DisconnectDisk;
				sCell.VerticalAlign = templateCell.VerticalAlign;
				sCell.CloseMethod = templateCell.CloseMethod;
				sCell.InnerMargins = new PDFFlowContentMargins(templateCell.InnerMargins);
				sCell.Multiline = templateCell.Multiline;

				if (cellContent != null)
				{
					sCell.Content = cellContent.ToString();
				}
								
				newCell = sCell;
			}
			else
			{
				PDFFlowTableImageCell imageCell = this.defaultCell as PDFFlowTableImageCell;
				if (imageCell != null)
				{
					PDFFlowTableImageCell iCell = new PDFFlowTableImageCell(imageCell);

					Graphics.PDFImage cImage = cellContent as Graphics.PDFImage;
					if (cImage != null)
					{
						iCell.Content = cImage;
					}

					newCell = iCell;
				}
				else
				{
					PDFFlowTableFormXObjectCell formCell = this.defaultCell as PDFFlowTableFormXObjectCell;
					if (formCell != null)
					{
						PDFFlowTableFormXObjectCell fCell = new PDFFlowTableFormXObjectCell(formCell);

						Graphics.PDFFormXObject cObject = cellContent as Graphics.PDFFormXObject;
						if (cObject != null)
						{
							fCell.Content = cObject;
						}

						newCell = fCell;
					}
				}
			}

			if (this.defaultCell.Borders != null)
			{
				newCell.Borders = new PDFFlowContentBorders();
				newCell.Borders.Top = this.defaultCell.Borders.Top;
				newCell.Borders.EditPath = this.defaultCell.Borders.EditPath;
				newCell.Borders.Bottom = this.defaultCell.Borders.Bottom;
				newCell.Borders.CleanProcess = this.defaultCell.Borders.CleanProcess;
				newCell.Borders.Left = this.defaultCell.Borders.Left;
				newCell.Borders.InsertDisk = this.defaultCell.Borders.InsertDisk;
				newCell.Borders.Right = this.defaultCell.Borders.Right;
				newCell.Borders.UncheckAspect = this.defaultCell.Borders.UncheckAspect;
			}

			return newCell;
		}

		/// <summary>
		/// Gets the height of the content.
		/// </summary>
		/// <param name="width">Width of the content available.</param>
		/// <returns>Height of the content.</returns>
		public override double GetContentHeight(double width)
		{
			// The layout is repeated only when the width changes. A changed table at the same
			// width keeps the cached height.
			if (this.widthForContentHeight != width)
			{
				this.widthForContentHeight = width;

				double tableContentHeigth = 0;
				Graphics.PDFDisplayRectangle[] drawingBounds = new Graphics.PDFDisplayRectangle[] { new Graphics.PDFDisplayRectangle(), new Graphics.PDFDisplayRectangle(), new Graphics.PDFDisplayRectangle() };

				this.ConnectStub();
				// A very large height lets every row fit, so the result is the table's full height
				// with nothing split.
				this.PublishProcess(0, 0, width, 999999999.0, drawingBounds, ref tableContentHeigth);

				this.contentHeight = drawingBounds[2].Height;
			}

			return this.contentHeight;
		}

		/// <summary>
		/// Divides the content into two parts. The first part will be drawn at the current page and
		/// the second part will continue on the next page.
		/// </summary>
		/// <param name="width">Width of the content available to draw.</param>
		/// <param name="height">Height of the content available to draw.</param>
		/// <returns>Content objects slices or one if all the content could be drawn or null if nothing could be shown with the available space.</returns>
		internal override PDFFlowContent[] FreeEditor(double width, double height)
		{
			PDFFlowContent[] newContents = new PDFFlowContent[2];

			double tableContentHeight = 0d;
			Graphics.PDFDisplayRectangle[] drawingBounds = new Graphics.PDFDisplayRectangle[] { new Graphics.PDFDisplayRectangle(), new Graphics.PDFDisplayRectangle(), new Graphics.PDFDisplayRectangle() };

			this.ConnectStub();
			int result = this.PublishProcess(0, 0, width, height, drawingBounds, ref tableContentHeight);

			// -1 means nothing fits here and the whole table moves on. 0 means the table is cut
			// after lastRowIndex. 1 means all of it fits.
			if (result == -1)
			{
				newContents[0] = null;
				newContents[1] = this;
			}
			else if (result == 0)
			{
				PDFFlowTableContent content0 = new PDFFlowTableContent(this.columns);
				content0.DefaultCell = this.defaultCell;
				content0.Background = this.Background;
				content0.Border = this.border;
				content0.MinRowHeight = this.MinRowHeight;
				if (this.OuterMargins != null)
				{
					content0.OuterMargins = new PDFFlowContentMargins(this.OuterMargins);
					// The part on this page drops its bottom margins, and the continuation drops
					// its top margins, so no margin appears at the page break.
					content0.OuterMargins.Bottom = 0.0;
				}
				if (this.InnerMargins != null)
				{
					content0.InnerMargins = new PDFFlowContentMargins(this.InnerMargins);
					content0.InnerMargins.Bottom = 0.0;
				}

				for (int i = 0; i <= this.lastRowIndex; i++)
				{
					// The rows are copies taken from the layout rows, so any split made during
					// layout carries over into both parts.
					content0.Rows.Add(this.layoutRows[i].AddBuilder());
				}
				for (int i = 0; this.headerContent != null && i < this.headerContent.Rows.Count; i++)
				{
					content0.HeaderRows.Add(this.headerContent.Rows[i].AddBuilder());
				}


				PDFFlowTableContent content1 = new PDFFlowTableContent(this.columns);
				content1.DefaultCell = this.defaultCell;
				content1.Background = this.Background;
				content1.Border = this.border;
				content1.MinRowHeight = this.MinRowHeight;
				if (this.OuterMargins != null)
				{
					content1.OuterMargins = new PDFFlowContentMargins(this.OuterMargins);
					content1.OuterMargins.Top = 0.0;
				}
				if (this.InnerMargins != null)
				{
					content1.InnerMargins = new PDFFlowContentMargins(this.InnerMargins);
					content1.InnerMargins.Top = 0.0;
				}
				for (int i = this.lastRowIndex + 1; i < this.layoutRows.Count; i++)
				{
					content1.Rows.Add(this.layoutRows[i].AddBuilder());
				}
				for (int i = 0; this.headerContent != null && i < this.headerContent.Rows.Count; i++)
				{
					content1.HeaderRows.Add(this.headerContent.Rows[i].AddBuilder());
				}

				newContents[0] = content0;
				// Both parts share one structure element, so an accessible reader sees them as a
				// single table.
				content0.StructureElement = this.structureElement;
				newContents[1] = content1;
				content1.StructureElement = this.structureElement;
			}
			else
			{
				newContents[0] = this;
				newContents[1] = null;
			}

			return newContents;
		}

		/// <summary>
		/// This method must be called before the PDFTable can be drawn, especially if the 
		/// object was modified after the last draw.
		/// It calculates the layout of the tables.
		/// To find out how much space is needed you should call GetContentHeight.
		/// </summary>
		internal override void ConnectStub()
		{
			if (this.headerContent != null)
			{
				if (this.headerContent.Rows.Count > 0)
				{
					this.headerContent.Background = this.Background;
					this.headerContent.Border = this.border;
					this.headerContent.ConnectStub();
				}
			}

			this.outputCounter = 0;
			this.firstRowIndex = 0;
			// -1 makes the next pass start at row 0, because firstRowIndex is set to lastRowIndex
			// + 1.
			this.lastRowIndex = -1;

			this.rowHeights = new double[this.rows.Count];
			for (int i = 0; i < this.rowHeights.Length; i++)
			{
				this.rowHeights[i] = this.rows[i].MinHeight;
			}

			this.layoutRows = new PDFFlowTableRowCollection(this);
			for (int i = 0; i < this.rows.Count; i++)
			{
				this.layoutRows.Add(this.rows[i]);
			}

			// The cell grid is rebuilt from the rows as given, so earlier splits in layoutRows are
			// thrown away.
			this.BuildCellAddresses();
		}

		internal override int PublishProcess(double x, double y, double width, double height, Graphics.PDFDisplayRectangle[] drawingBounds, ref double contentHeight)
		{
			double headerTotalHeight = 0.0;
			double reservedHeight = height;

			if (this.headerContent != null)
			{
				if (this.headerContent.Rows.Count > 0)
				{
					this.headerContent.ConnectStub();
					this.headerContent.OuterMargins = new PDFFlowContentMargins(this.OuterMargins);
					this.headerContent.OuterMargins.Bottom = 0;
					this.headerContent.InnerMargins = new PDFFlowContentMargins(this.InnerMargins);
					this.headerContent.InnerMargins.Bottom = 0;

					// After the first output, the repeated header is drawn without a top margin.
					if (this.outputCounter > 0)
					{
						this.headerContent.OuterMargins.Top = 0;
						this.headerContent.InnerMargins.Top = 0;
					}

					int hHeader = this.headerContent.PublishProcess(x, y, width, height, drawingBounds, ref contentHeight);
					// If even the header does not fit, the whole table part is put off and counted
					// as a failed attempt.
					if (hHeader != 1)
					{
						this.failedOutputCount++;
						return -1;
					}

					reservedHeight -= drawingBounds[2].Height;
					headerTotalHeight = drawingBounds[2].Height;
				}
			}

			this.firstRowIndex = this.lastRowIndex + 1;

			double contentWidth = width - (this.OuterMargins.Left + this.OuterMargins.Right) - (this.InnerMargins.Left + this.InnerMargins.Right);
			double tableWidth = this.CalculateColumnWidths(contentWidth);
			this.CalculateRowHeights(reservedHeight);

			double tableHeight = this.OuterMargins.Top + this.InnerMargins.Top;
			// The top margin is counted only on the first part without a header. When a header is
			// present, its height already includes that margin.
			if (this.outputCounter > 0 || (this.headerContent != null && this.headerContent.Rows.Count > 0))
			{
				tableHeight = 0.0;
			}

			int i = 0;
			double rowHeight = 0.0;
			int j = 0;
			bool splitted = false;
			bool canContinue = false;

			for (i = this.firstRowIndex; i < this.layoutRows.Count; i++)
			{
				j = i;
				rowHeight = this.rowHeights[i];

				// The 0.001 tolerance keeps floating-point rounding from pushing out a row that
				// fits exactly.
				if (tableHeight + rowHeight - reservedHeight > 0.001)
				{
					// If the first row fails to fit again after one failure, it would never fit on
					// any page, so an error is thrown instead of looping forever.
					if (i == this.firstRowIndex && this.failedOutputCount > 1) 
					{
						throw new Core.Exceptions.PDFInvalidFlowLayoutException(Win.TreeNodeStack.SortEmulator(98510));
					}

					double availableHeight = reservedHeight - tableHeight;
					if (availableHeight > this.layoutRows[i].MinHeight)
					{
						if (this.layoutRows[i].EnableRowSplit)
						{
							PDFFlowTableRow[] splittedRows = this.ToggleCondition(this.layoutRows[i], availableHeight);
							if (splittedRows[0] != null)
							{
								this.rowHeights[i] = availableHeight;
								this.InsertAddressRow(i);
								this.InsertRowHeight(i + 1, 0);
								this.layoutRows[i] = splittedRows[0];
								this.layoutRows.Insert(i + 1, splittedRows[1]); 

								tableHeight = reservedHeight;
								splitted = true;
								// After a split, the loop stops past the first part, so
								// lastRowIndex ends on it.
								i++;
							}
						}
					}

					if (this.layoutRows[i].MinHeight < availableHeight)
					{
						canContinue = this.SplitSpannedCells(j, splitted, availableHeight);
					}

					if (!canContinue || splitted)
					{
						break;
					}

					i++;

					break;
				}

				tableHeight += rowHeight;
			}

			tableHeight += headerTotalHeight;

			if (i == this.firstRowIndex)
			{
				if (this.layoutRows.Count > 0)
				{
					this.failedOutputCount++;
					return -1;
				}
			}

			drawingBounds[0].Left = x + this.OuterMargins.Left + this.InnerMargins.Left;
			drawingBounds[0].Top = y;
			drawingBounds[0].Width = tableWidth;
			drawingBounds[0].Height = tableHeight;

			// The top margins count only for the first part. Later parts start flush at the page
			// top.
			if (this.outputCounter == 0)
			{
				drawingBounds[0].Top += this.OuterMargins.Top + this.InnerMargins.Top;
				drawingBounds[0].Height -= this.OuterMargins.Top + this.InnerMargins.Top;
			}

			drawingBounds[1].Left = x + this.OuterMargins.Left;
			drawingBounds[1].Top = y;
			drawingBounds[1].Width = tableWidth + this.InnerMargins.Left + this.InnerMargins.Right;
			drawingBounds[1].Height = tableHeight;

			if (this.outputCounter == 0)
			{
				drawingBounds[1].Top += this.OuterMargins.Top;
				drawingBounds[1].Height -= this.OuterMargins.Top;
			}

			drawingBounds[2].Left = x;
			drawingBounds[2].Top = y;
			drawingBounds[2].Width = tableWidth + this.InnerMargins.Left + this.InnerMargins.Right + this.OuterMargins.Left + this.OuterMargins.Right;
			drawingBounds[2].Height = tableHeight;

			contentHeight = tableHeight;

			this.outputCounter++;
			this.failedOutputCount = 0;
			// The next call continues from the row after this one, so the same object can be laid
			// out again page after page.
			this.lastRowIndex = i - 1;

			if (i < this.layoutRows.Count)
			{
				return 0;
			}

			// The bottom margins are added only when the last row has been placed, and are cut to
			// the available height.
			drawingBounds[1].Height += this.InnerMargins.Bottom;
			if (drawingBounds[1].Height > height)
			{
				drawingBounds[1].Height = height;
			}

			drawingBounds[2].Height += this.InnerMargins.Bottom + this.OuterMargins.Bottom;
			if (drawingBounds[2].Height > height)
			{
				drawingBounds[2].Height = height;
			}
			contentHeight = drawingBounds[2].Height;

			return 1;
		}

		/// <summary>
		/// This is called by the page when the content can be drawn.
		/// After the content is drawn you may close the stream where the content was drawn into.
		/// </summary>
		/// <param name="canvas">Canvas where the content should be drawn.</param>
		/// <param name="x">Horizontal offset where the content should be drawn.</param>
		/// <param name="y">Vertical offset where the content should be drawn.</param>
		/// <param name="width">Width of the content.</param>
		/// <param name="height">Height of the content.</param>
		/// <param name="drawingBounds">Bounds of the content, its padding area and its margin area.</param>
		internal override void EnableDockingPane(Graphics.PDFCanvas canvas, double x, double y, double width, double height, Graphics.PDFDisplayRectangle[] drawingBounds)
		{
			PDFPage page = (canvas as Graphics.PDFPageCanvas).FindProject as PDFPage;
			this.OnBeforeContentDraw(page, drawingBounds);

			if (this.Background != null)
			{
				if (this.structureElement != null)
				{
					canvas.BeginArtifactMarkedContent();
				}
				canvas.DrawRectangle(this.Background, drawingBounds[1].Left, drawingBounds[1].Top, drawingBounds[1].Width, drawingBounds[1].Height);
				if (this.structureElement != null)
				{
					canvas.EndMarkedContent();
				}
			}

			double headerHeight = 0;
			if (this.headerContent != null)
			{
				if (this.headerContent.Rows.Count > 0)
				{
					this.headerContent.EnableDockingPane(canvas, x, y, width, height, drawingBounds);
					// Rows are drawn below the header. The header's margins are subtracted because
					// drawingBounds[0] already lies inside the margins.
					headerHeight = this.headerContent.GetContentHeight(width, true);
					headerHeight = headerHeight - this.headerContent.OuterMargins.Top - this.headerContent.OuterMargins.Bottom - this.headerContent.InnerMargins.Top - this.headerContent.InnerMargins.Bottom;
				}
			}

			PDFFlowTableCell cell = null;
			double top = drawingBounds[0].Top + headerHeight;
			double singleHeight = 0.0;

			for (int beginIndex = this.firstRowIndex; beginIndex <= this.lastRowIndex; beginIndex++)
			{
				double left = drawingBounds[0].Left;
				singleHeight = this.rowHeights[beginIndex];

				for (int j = 0; j < this.columns.Length; j++)
				{
					cell = this.GetCell(beginIndex, j);
					if (cell != null)
					{
						double cellWidth = this.columnWidths[j];
						double cellHeight = singleHeight;
						if (this.spannedCells.ContainsKey(cell))
						{
							CellSpan sCell = this.spannedCells[cell];
							cellWidth = sCell.width;
							cellHeight = sCell.height;
						}

						if (this.beforeCellDraw != null)
						{
							PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(page, cell);
							args.CellBounds = new Graphics.PDFDisplayRectangle(left, top, cellWidth, cellHeight);
							this.beforeCellDraw(this, args);
						}
						if (this.parentTable != null && this.parentTable.beforeCellDraw != null)
						{
							PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(page, cell);
							args.CellBounds = new Graphics.PDFDisplayRectangle(left, top, cellWidth, cellHeight);
                            // The header's cells also raise the owning table's events, so handlers
                            // attached to the outer table see header cells too.
                            this.parentTable.beforeCellDraw(this, args);
						}

						cell.SavePath(canvas, j, left, top, cellWidth, cellHeight);

						if (this.afterCellDraw != null)
						{
							PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(page, cell);
							args.CellBounds = new Graphics.PDFDisplayRectangle(left, top, cellWidth, cellHeight);
                            this.afterCellDraw(this, args);
						}

						if (this.parentTable != null && this.parentTable.afterCellDraw != null)
						{
							PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(page, cell);
							args.CellBounds = new Graphics.PDFDisplayRectangle(left, top, cellWidth, cellHeight);
							this.parentTable.afterCellDraw(this, args);
						}
					}

					// The position moves by one column even for a spanned or empty slot, so the
					// next cell starts at its own column.
					left += columnWidths[j];
				}

				top += singleHeight;
			}

			this.OnAfterContentDraw((canvas as Graphics.PDFPageCanvas).FindProject as PDFPage, drawingBounds);
		}
	}
}
