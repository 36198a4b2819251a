/*
 * Lays out rows of cells in fixed, percentage or remainder-sharing columns, lets cells span rows
 * and columns, breaks a table where the available height runs out, and draws and tags the placed
 * rows. A layout run starts with CloneMethod, which resets the pass state and rebuilds the working
 * row list and merge matrix. Each UpdateTemplate call then places rows, starting after the last
 * row placed before, until the height is used up, splitting a row or a row-spanning cell at the
 * break. UnregisterPlugin draws the firstRowIndex to lastRowIndex range from layoutRows,
 * rowHeights, mergeMatrix and mergedCells, and DisconnectConfig turns a pass result into two
 * tables. Header rows live in a second instance of this class that is laid out and drawn above the
 * body on every pass.
 */
namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    using System;
    using System.Collections.Generic;

    using GARSALIX.Components.PDF4NET.Graphics;
    using GARSALIX.Components.PDF4NET.LogicalStructure;
    using GARSALIX.Components.PDF4NET.Core.Exceptions;
    /* ======================================================================= */

    /// <summary> 
    /// This class represents the table content that can be used to layout data in tabular form.
    /// </summary>
    public class PDFFlowTableContent : PDFFlowContent
    {
        #region private classes
        /* ======================================================================= */

        /// <summary>
        /// Describes a PDFFlowTableCell that spans more than one row and/or column:
        /// its position, its spans and its computed size.
        /// </summary>
        private class MergedCell
        {
            public MergedCell() { }
            /// <summary>
            /// The cell that leads the merge, keyed by itself in mergedCells. Row and col give the
            /// top-left grid position in layoutRows. The spans are clamped to the table's row and
            /// column counts when built. Width is the sum of the spanned column widths, and height
            /// is never less than the sum of the spanned row heights once ComputeRowHeights has
            /// run.
            /// </summary>
            internal PDFFlowTableCell cell;
            internal int row;
            internal int col;
            internal int rowSpan;
            internal int colSpan;
            internal double width;
            internal double height;
        };
        /* ======================================================================= */

        private class MergedCellColumnComparer: IComparer<MergedCell>
        {
            public MergedCellColumnComparer() { }
            /// <summary>
            /// Orders merged cells by grid column only, so cells in the same column compare equal.
            /// SplitMergedCells sorts by this so that a cell's list index matches the left-to-right
            /// order of the lead markers it later finds in the inserted row.
            /// </summary>
            public int Compare(MergedCell x, MergedCell y)
            {
                if (x.col < y.col) return -1;
                if (x.col > y.col) return 1;
                return 0;
            }
        }
        /* ======================================================================= */

        #endregion private classes

        /* ======================================================================= */

        #region private fields
        /* ======================================================================= */

        private PDFFlowTableContent parentTable;
        /// <summary>
        /// Handlers for this instance. A header table raises these and also its parent's handlers,
        /// always passing itself as sender.
        /// </summary>
        private EventHandler<PDFFlowTableCellDrawEventArgs> beforeCellDraw;
        private EventHandler<PDFFlowTableCellDrawEventArgs> afterCellDraw;
        /// <summary>
        /// The same array instance is shared with the header table and with tables built by
        /// DisconnectConfig. It is not copied.
        /// </summary>
        private PDFFlowTableColumn[] columnDefinitions;
        /// <summary>
        /// Working row list rebuilt from rows by CloneMethod. Row splits replace and insert entries
        /// here, so its indices can run ahead of rows after a split.
        /// </summary>
        private PDFFlowTableRowCollection layoutRows;
        /// <summary>
        /// Absolute column widths from ComputeColumnWidths, one per column definition. Sized when
        /// the columns are set.
        /// </summary>
        private double[] columnWidths;
        /// <summary>
        /// Height per layoutRows index. It must grow together with layoutRows, which
        /// InsertRowHeight does whenever a row is inserted.
        /// </summary>
        private double[] rowHeights;
        /// <summary>
        /// One byte array per layout row with one byte per column. 0 means a free position, 1 means
        /// covered by a merge, and 2 marks the lead cell of a merge.
        /// </summary>
        private List<byte[]> mergeMatrix;
        private Dictionary<PDFFlowTableCell, MergedCell> mergedCells;
        private PDFFlowTableContent headerTable;
        private PDFFlowTableRowCollection rows;
        private double minRowHeight;
        private PDFFlowTableCell defaultCell;
        private PDFPen border;
        /// <summary>
        /// Number of successful UpdateTemplate passes since the last CloneMethod. A value above
        /// zero means a continuation part, so top margins are left out.
        /// </summary>
        private int layoutPassCount;
        /// <summary>
        /// Consecutive passes that placed no row. It is reset only by a successful pass, not by
        /// CloneMethod. When the first row again fails to fit after more than one failure,
        /// UpdateTemplate throws instead of returning -1.
        /// </summary>
        private int failedLayoutCount;
        /// <summary>
        /// Inclusive range of layoutRows placed by the latest pass. CloneMethod sets lastRowIndex
        /// to -1 so the next pass starts at row 0.
        /// </summary>
        private int firstRowIndex;
        private int lastRowIndex;
        /* ======================================================================= */

        #endregion private fields

        #region Constructors
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Constructor.
        /// </summary>
        protected PDFFlowTableContent()
        {
            // Leaves columnDefinitions, columnWidths and headerTable unset. The default template
            // is a string cell with inner margins of 1 on each side.
            rows = new PDFFlowTableRowCollection(this);
            mergedCells = new Dictionary<PDFFlowTableCell, MergedCell>();
            defaultCell = new PDFFlowTableStringCell();
            defaultCell.InnerMargins = new PDFFlowContentMargins(1);
            layoutPassCount = 0;
            failedLayoutCount = 0;
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="columnCount">The number of columns to create colum definition for.
        /// Each column will have the width set to 100/<c><![CDATA[columnCount]]></c>.</param>
        public PDFFlowTableContent(int columnCount)
            : this()
        {
            // Zero or negative counts are rejected before any array is sized.
            if (columnCount <= 0)
                throw new ArgumentOutOfRangeException("columnCount");
            columnDefinitions = new PDFFlowTableColumn[columnCount];
            for (int i = 0; i < columnCount; i++)
            {
                columnDefinitions[i] = new PDFFlowTableColumn();
				// Widths are percentages of the table width. For example, 3 columns get 33.333…
				// each, and ComputeColumnWidths converts these to 3 × (width / 3).
				columnDefinitions[i].Width = (double)100 / columnCount;
                columnDefinitions[i].WidthIsRelativeToTable = true;
            }
            columnWidths = new double[columnCount];
            // Passing this as parent makes the header table skip building a header of its own, so
            // construction does not recurse.
            headerTable = new PDFFlowTableContent(columnDefinitions, this);
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Constructor.
        /// </summary>
        /// <param name="columns">The column definitions used by the table.</param>
        public PDFFlowTableContent(PDFFlowTableColumn[] columns)
            : this(columns, null)
        {
        }
        /* ---------------------------------------------------------------------- */

        PDFFlowTableContent(PDFFlowTableColumn[] columns, PDFFlowTableContent parentSyncObject)
            : this()
        {
            // Rejects a null array, an empty array or any null element, naming the index of the
            // first null element it finds.
            if (columns == null)
                throw new ArgumentNullException("columns");

            if (columns.Length == 0)
                throw new ArgumentOutOfRangeException("columns.Length");
            
            for (int i = 0; i < columns.Length; i++)
            {
                if (columns[i] == null)
                    throw new ArgumentNullException("columns[" + i.ToString() + "]");
            }

			// Keeps the caller's array itself, so changes to its column objects affect this table.
			columnDefinitions = columns;
            columnWidths = new double[columns.Length];

            // Only a top-level table owns a header table. The header instance gets this table as
            // parentTable and no header.
            if (parentSyncObject == null)
                headerTable = new PDFFlowTableContent(columns, this);

            // Null for a top-level table. For a header table it is the owning table, whose cell
            // draw handlers are also raised in UnregisterPlugin.
            parentTable = parentSyncObject;
        }
        /* ---------------------------------------------------------------------- */

        #endregion Constructors

        internal PDFFlowTableContent ReplaceAction
        {
            // Returns parentTable.
            get { return parentTable; }
        }
        /* ---------------------------------------------------------------------- */
        #region public events
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// This event is raised just before the current table cell is drawn.
        /// </summary>
        public event EventHandler<PDFFlowTableCellDrawEventArgs> BeforeCellDraw
        {
            // Plain multicast delegate storage; adding the same handler twice invokes it twice.
            add { beforeCellDraw += value; }
            remove { beforeCellDraw -= value; }
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// This event is raised just after the current table cell is drawn.
        /// </summary>
        public event EventHandler<PDFFlowTableCellDrawEventArgs> AfterCellDraw
        {
            add { afterCellDraw += value; }
            remove { afterCellDraw -= value; }
        }
        /* ---------------------------------------------------------------------- */

        #endregion public events
        
        /* ---------------------------------------------------------------------- */
        #region public properties
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Gets the PDFColumnDefinition objects used in the table. You can add, remove
        /// or change column definitions between draw operations.
        /// </summary>
        public PDFFlowTableColumn[] Columns
        {
            get { return columnDefinitions; }
            internal set { columnDefinitions = value; }
        }
        /* ---------------------------------------------------------------------- */

        internal double[] PrintProject
        {
            // Returns the widths computed by the latest ComputeColumnWidths call.
            get { return columnWidths; }
        }
        /* ---------------------------------------------------------------------- */

        internal PDFFlowTableContent DisableActivity
        {
            // Returns the header table.
            get { return headerTable; }
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Gets the table header rows. The PDFFlowTableRow objects contained by this collection
        /// are drawn as header rows that are repeated when a page break occurs.
        /// </summary>
        public PDFFlowTableRowCollection HeaderRows
        {
            // Delegates to the header table's own row collection.
            get { return headerTable.Rows; }
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Gets the PDFTableRow objects that corresponds to the table rows.
        /// </summary>
        public PDFFlowTableRowCollection Rows
        {
            get { return rows; }
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Gets the minimum row height for this table.
        /// </summary>
        /// <remarks>
        /// Use the MinHeight property if you need to set the minimum height
        /// for a particular row.
        /// </remarks>
        public double MinRowHeight
        {
            get { return minRowHeight; }
            set
            {
                // Zero is accepted; only negative values throw.
                if (value < 0)
                    throw new ArgumentOutOfRangeException("MinRowHeight");
                minRowHeight = value;
            }
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Gets or sets a PDFTableCell instance that is used as a template for
        /// all new cells created by the CreateCell method.
        /// </summary>
        public PDFFlowTableCell DefaultCell
        {
            get { return defaultCell; }
            // Null is accepted here, but CreateCell then throws.
            set { defaultCell = value; }
        }
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Gets or sets the table border.
        /// </summary>
        public PDFPen Border
        {
            get { return border; }
            set { border = value; }
        }
        /* ---------------------------------------------------------------------- */

        #endregion public properties
        /* ======================================================================= */

        #region public methods
        /* ---------------------------------------------------------------------- */

        /// <summary>
        /// Creates a new table cell initialized with the settings specified by the
        /// DefaultCell property.
        /// </summary>
        /// <param name="cellContent">The cell content passed to the cell constructor.
        /// It can be a string or an image.</param>
        /// <returns></returns>
        public PDFFlowTableCell CreateCell(object cellContent)
        {
            // The new cell's type follows the runtime type of DefaultCell: string, image or form
            // XObject cell. For any other type, result stays null.
            if (defaultCell == null)
                throw new PDFInvalidFlowLayoutException("A new cell cannot be created when DefaultCell is null.");

            PDFFlowTableCell result = null;

            // if DefaultCell is of type PDFTextCell

            PDFFlowTableStringCell cell =
                defaultCell as PDFFlowTableStringCell;
            // Each property of the string template is copied one by one, and Content is then
            // replaced when cellContent is not null.
            if (cell != null)
            {
                PDFFlowTableStringCell textCell = new PDFFlowTableStringCell();
                textCell.Background = cell.Background;
                textCell.Color = cell.Color;
                textCell.Content = cell.Content;
                textCell.Font = cell.Font;
                textCell.HorizontalAlign = cell.HorizontalAlign;
                textCell.CopyCondition = cell.CopyCondition;
                textCell.VerticalAlign = cell.VerticalAlign;
                textCell.HideFile = cell.HideFile;
                // A new margins object, so later changes to the created cell's margins do not
                // reach the template.
                textCell.InnerMargins = new PDFFlowContentMargins(cell.InnerMargins);
                textCell.Multiline = cell.Multiline;

                // Any object is accepted and turned into text with ToString. A null argument keeps
                // the template's content.
                if (cellContent != null)
                    textCell.Content = cellContent.ToString();

                result = textCell;
            }
            else
            {
                // if DefaultCell is of type PDFImageCell
                PDFFlowTableImageCell imageCell =
                    defaultCell as PDFFlowTableImageCell;

                if (imageCell != null)
                {
                    // The copy constructor takes the template's settings. The content is replaced
                    // only when cellContent is a PDFImage, so other values keep the template's
                    // image.
                    PDFFlowTableImageCell nic = new PDFFlowTableImageCell(imageCell);

                    PDFImage image = cellContent as PDFImage;

                    if (image != null)
                        nic.Content = image;
                    result = nic;
                }
                else
                {
                    // if DefaultCell is of type PDFFormXObjectCell
                    PDFFlowTableFormXObjectCell fxobjCell =
                        defaultCell as PDFFlowTableFormXObjectCell;

                    if (fxobjCell != null)
                    {
                        PDFFlowTableFormXObjectCell nfxc = new PDFFlowTableFormXObjectCell(fxobjCell);

                        PDFFormXObject fxobj = cellContent as PDFFormXObject;

                        if (fxobj != null)
                            nfxc.Content = fxobj;
                        result = nfxc;
                    }
                }
            }

            // The created cell gets its own borders object holding the template's four sides and
            // their four flags.
            if (defaultCell.Borders != null)
            {
                result.Borders = new PDFFlowContentBorders();
                result.Borders.Top = defaultCell.Borders.Top;
                result.Borders.AddProcess = defaultCell.Borders.AddProcess;
                result.Borders.Bottom = defaultCell.Borders.Bottom;
                result.Borders.BuildTextFile = defaultCell.Borders.BuildTextFile;
                result.Borders.Left = defaultCell.Borders.Left;
                result.Borders.ConnectResource = defaultCell.Borders.ConnectResource;
                result.Borders.Right = defaultCell.Borders.Right;
                result.Borders.ConnectQueue = defaultCell.Borders.ConnectQueue;
            }

            return result;
        }
        /* ---------------------------------------------------------------------- */

        public override double GetContentHeight(double width)
        {
            // The result is cached per width in base fields, so repeated calls with the same width
            // skip layout.
            if (widthForContentHeight != width)
            {
                widthForContentHeight = width;
                double usedHeight = 0;
				PDFDisplayRectangle[] bounds = new PDFDisplayRectangle[] { 
                new PDFDisplayRectangle(), 
                new PDFDisplayRectangle(), 
                new PDFDisplayRectangle() };
                CloneMethod();
                // Runs a full pass with a practically unlimited height so every row fits.
                // CloneMethod resets the shared pass state, which replaces the row range of any
                // earlier pass that has not been drawn yet.
                int result = UpdateTemplate(0, 0, width, 999999999, bounds, ref usedHeight);

                // Index 2 holds the client bounds, so the height includes outer and inner margins
                // at top and bottom.
                contentHeight = bounds[2].Height;
            }
            return contentHeight;
        }
        /* ---------------------------------------------------------------------- */

        internal override PDFFlowContent[] DisconnectConfig(double width, double height)
        {
            PDFFlowContent[] floats = new PDFFlowContent[2];

            double usedHeight = 0;
			PDFDisplayRectangle[] bounds = new PDFDisplayRectangle[] { 
                new PDFDisplayRectangle(), 
                new PDFDisplayRectangle(), 
                new PDFDisplayRectangle() };
            CloneMethod();
            // Fresh pass from row 0 within width × height. The result is -1 if no row fits, 0 if
            // only some rows fit and 1 if all rows fit.
            int result = UpdateTemplate(0, 0, width, height, bounds, ref usedHeight);

            // Nothing fits, so the whole table is handed on as the second part.
            if (result == -1)
            {
                floats[0] = null;
                floats[1] = this;
            }
            else if (result == 0)
            {
                // First part: the same columns, template, background, border and minimum row
                // height, with bottom margins zeroed because the table continues below.
                PDFFlowTableContent left = new PDFFlowTableContent(columnDefinitions);
                left.DefaultCell = this.defaultCell;
                left.Background = Background;
                left.Border = border;
                left.MinRowHeight = MinRowHeight;

                if (OuterMargins != null)
                {
                    left.OuterMargins = new PDFFlowContentMargins(OuterMargins);
                    left.OuterMargins.Bottom = 0;
                }

                if (InnerMargins != null)
                {
                    left.InnerMargins = new PDFFlowContentMargins(InnerMargins);
                    left.InnerMargins.Bottom = 0;
                }

                // add to the part 1 the rows from 0 to last fitted row
                for (int i = 0; i <= lastRowIndex; ++i)
                    left.Rows.Add(layoutRows[i].Clone());
                // Rows 0 to lastRowIndex are cloned from layoutRows, so an upper row part produced
                // by splitting is included. Header rows are copied into both parts so they repeat.
                for (int i = 0; headerTable != null && i < headerTable.Rows.Count; ++i)
                    left.HeaderRows.Add(headerTable.Rows[i].Clone());

                // Second part: rows after lastRowIndex, which can start with the lower part of a
                // split row. Top margins are zeroed. For example, with 10 rows and rows 0–3
                // fitting, this part gets rows 4–9.
                PDFFlowTableContent rigth = new PDFFlowTableContent(columnDefinitions);
                rigth.DefaultCell = this.defaultCell;
                rigth.Background = Background;
                rigth.Border = border;
                rigth.MinRowHeight = MinRowHeight;

                if (OuterMargins != null)
                {
                    rigth.OuterMargins = new PDFFlowContentMargins(OuterMargins);
                    rigth.OuterMargins.Top = 0;
                }

                if (InnerMargins != null)
                {
                    rigth.InnerMargins = new PDFFlowContentMargins(InnerMargins);
                    rigth.InnerMargins.Top = 0;
                }


                // add to the part 2 the rows from first unfitted row to last
                for (int i = lastRowIndex + 1; i < layoutRows.Count; ++i)
                    rigth.Rows.Add(layoutRows[i].Clone());
                for (int i = 0; headerTable != null && i < headerTable.Rows.Count; ++i)
                    rigth.HeaderRows.Add(headerTable.Rows[i].Clone());

                // Both parts point to the same structure element as this table.
                floats[0] = left;
                left.StructureElement = structureElement;
                floats[1] = rigth;
                rigth.StructureElement = structureElement;
            }
            else
            {
                // insert this table as a block
                floats[0] = this;
                floats[1] = null;
            }
            return floats;
        }
        /* ---------------------------------------------------------------------- */

        internal override void CloneMethod()
        {
            // The header table is prepared only when it has rows. It takes this table's background
            // and border before its own reset.
            if (headerTable != null)
            {
                if (headerTable.Rows.Count > 0)
                {
                    headerTable.Background = Background;
                    headerTable.Border = border;
                    headerTable.CloneMethod();
                }
            }

            // Passes start over: firstRowIndex becomes lastRowIndex + 1 = 0 in UpdateTemplate.
            layoutPassCount = 0;
            firstRowIndex = 0;
            lastRowIndex = -1;

            // Heights are seeded from each row's MinHeight and raised later by ComputeRowHeights.
            rowHeights = new double[rows.Count];

            for (int i = 0; i < rowHeights.Length; ++i)
            {
                rowHeights[i] = rows[i].MinHeight;
            }

            // Rebuilt from rows on every reset, so the inserted and replaced rows of an earlier
            // run are dropped.
            layoutRows = new PDFFlowTableRowCollection(this);
            for (int i = 0; i < rows.Count; ++i)
                layoutRows.Add(rows[i]);


            // Built from rows, which at this point match layoutRows index for index.
            BuildMergeMatrix();
        }
        /* ---------------------------------------------------------------------- */

        internal override int UpdateTemplate(double left, double top,
            double width, double maxHeight,
                PDFDisplayRectangle[] bounds, ref double usedHeight)
        {
            double headerHeight = 0;
            double headerMaxHeight = maxHeight;

            // The header is reset and laid out on every pass, so it repeats at the top of each
            // part. It writes into the same bounds array, which is overwritten below.
            if (headerTable != null)
            {
                if (headerTable.Rows.Count > 0)
                {
                    headerTable.CloneMethod();
                    // The header takes the table's margins without the bottom ones so it joins the
                    // body. On continuation passes the top margins are dropped too.
                    headerTable.OuterMargins = new PDFFlowContentMargins(OuterMargins);
                    headerTable.OuterMargins.Bottom = 0;

                    headerTable.InnerMargins = new PDFFlowContentMargins(InnerMargins);
                    headerTable.InnerMargins.Bottom = 0f;

                    if (layoutPassCount > 0)
                    {
                        headerTable.OuterMargins.Top = 0;
                        headerTable.InnerMargins.Top = 0;
                    }

                    int headerResult = headerTable.UpdateTemplate(left, top, width, maxHeight, bounds, ref usedHeight);

                    // Body rows may use only the height left under the header.
                    headerMaxHeight -= bounds[2].Height;
                    headerHeight = bounds[2].Height;
                }
            }

            // Continues right after the rows placed by the previous pass. After CloneMethod this
            // is 0.
            firstRowIndex = lastRowIndex + 1;

            // Example: width 500, outer margins 10 and 10, inner margins 5 and 5 leave 470 for the
            // columns.
            double clearWidth = width - OuterMargins.Left - OuterMargins.Right- InnerMargins.Left - InnerMargins.Right;
            /* ---------------------------------------------------------------------- */

            // establish real column widths
            double tableFullWidth = ComputeColumnWidths(clearWidth);

            // Row heights are recomputed from firstRowIndex on, so rows placed in earlier passes
            // keep their heights.
            ComputeRowHeights(headerMaxHeight);

            // The top margins count only on the first pass without a header. With a header,
            // headerHeight already contains them and is added after the loop.
            double tableHeight = OuterMargins.Top + InnerMargins.Top;
            if (layoutPassCount > 0 || (headerTable != null && headerTable.Rows.Count > 0))
                tableHeight = 0;

            // advance loop to the last fitted row
            int rowIndex = 0;
            double rowHeight = 0;
            int currentRow = 0;
            bool rowSplit = false;
            bool rowAdded = false;

            for (rowIndex = firstRowIndex; rowIndex < layoutRows.Count; ++rowIndex)
            {
                currentRow = rowIndex;
                rowHeight = rowHeights[rowIndex];

                // The 0.001 tolerance keeps rounding errors from pushing a row that fits exactly
                // onto the next part.
                if (tableHeight + rowHeight - headerMaxHeight > 0.001)
                {
                    // Throws only when the first row of the pass fails and at least two earlier
                    // passes in a row already returned -1.
                    if (rowIndex == firstRowIndex && failedLayoutCount > 1)
                    {
                        throw new PDFInvalidFlowLayoutException("Table layout cannot be performed because a row cannot be fitted in the available space.");
                    }

                    // test if current row could be splitted
                    double spaceForRow = headerMaxHeight - tableHeight;

                    // A split is tried only if the remaining space exceeds the row's MinHeight and
                    // the row allows splitting.
                    if (spaceForRow > layoutRows[rowIndex].MinHeight && layoutRows[rowIndex].EnableRowSplit)
                    {
                        PDFFlowTableRow[] splitRows = ReduceCommand(layoutRows[rowIndex], spaceForRow);

                        // A null upper part means no cell could be split. On success the upper
                        // part fills the rest of the space, and the lower part gets a duplicated
                        // merge row and a zero height slot. rowIndex then points at the lower
                        // part, which starts the next pass.
                        if (splitRows[0] != null)
                        {
                            rowHeights[rowIndex] = spaceForRow;
                            DuplicateMergeRow(rowIndex);
                            InsertRowHeight(rowIndex + 1, 0);
                            layoutRows[rowIndex] = splitRows[0];
                            layoutRows.Insert(rowIndex + 1, splitRows[1]);
                            tableHeight = headerMaxHeight;
                            rowSplit = true;
                            rowIndex++;
                        }
                    }

                    // After a row split rowIndex is the lower part, but currentRow still names the
                    // row at the break. SplitMergedCells then cuts any merged cell crossing that
                    // row.
                    if (layoutRows[rowIndex].MinHeight < spaceForRow)
                    {
                        rowAdded = SplitMergedCells(currentRow, rowSplit, spaceForRow);
                    }

                    // When merged-cell splitting inserted a row without a row split, rowIndex is
                    // advanced so the cut row is placed in this pass.
                    if (!rowAdded || rowSplit)
                        break;
                    else
                    {
                        ++rowIndex;
                        break;
                    }
                }
                else
                {
                    tableHeight += rowHeight;
                    continue;
                }
            } // end for

            // The header height covers the header's top margins, keeping the three bounds
            // consistent.
            tableHeight += headerHeight;

            // No row placed: the pass fails without touching bounds, lastRowIndex or
            // layoutPassCount. An empty table still goes on and returns 1 with margins only.
            if (rowIndex == firstRowIndex)
            {
                if (layoutRows.Count > 0)
                {
                    failedLayoutCount++;
                    return -1;
                }
            }


            /* ------------------------------------------------------------------ */
            // index 0 is bounds (without margins)
            bounds[0].Left = left + OuterMargins.Left + InnerMargins.Left;
            bounds[0].Top = top;
            bounds[0].Width = tableFullWidth;
            bounds[0].Height = tableHeight;
            // On the first pass the top margins are part of tableHeight. Example: top 100, outer
            // top 10, inner top 5, tableHeight 200 give bounds[0] at 115 with height 185,
            // bounds[1] at 110 with height 190, and bounds[2] at 100 with height 200.
            if (layoutPassCount == 0)
            {
                bounds[0].Top += OuterMargins.Top + InnerMargins.Top;
                bounds[0].Height -= OuterMargins.Top + InnerMargins.Top;
            }

            // index 1 is frame bound
            bounds[1].Left = left + OuterMargins.Left;
            bounds[1].Top = top;
            // The frame adds the inner horizontal margins to the column total. The client bounds
            // below also add the outer ones.
            bounds[1].Width = tableFullWidth + InnerMargins.Left + InnerMargins.Right;
            bounds[1].Height = tableHeight;
            if (layoutPassCount == 0)
            {
                bounds[1].Top += OuterMargins.Top;
                bounds[1].Height -= OuterMargins.Top;
            }

            // index 2 is client bounds
            bounds[2].Left = left;
            bounds[2].Top = top;
            bounds[2].Width = tableFullWidth + InnerMargins.Left + InnerMargins.Right +
                OuterMargins.Left + OuterMargins.Right;
            bounds[2].Height = tableHeight;

            // Recording the pass: the counter moves on, the failure count clears, and the placed
            // range ends just before rowIndex.
            usedHeight = tableHeight;
            layoutPassCount++;
            failedLayoutCount = 0;
            lastRowIndex = rowIndex - 1;

            // Rows remain, so this part ends without bottom margins and the caller continues on
            // another pass.
            if (rowIndex < layoutRows.Count)
                return 0;

            // Only the final part gets the bottom margins. Each addition is clamped so the bounds
            // never exceed maxHeight.
            bounds[1].Height += InnerMargins.Bottom; // padding bottom

            if (bounds[1].Height > maxHeight)
                bounds[1].Height = maxHeight; // because of margins changes

            bounds[2].Height += InnerMargins.Bottom + OuterMargins.Bottom; // margin bottom 

            if (bounds[2].Height > maxHeight)
                bounds[2].Height = maxHeight; // because of margins changes

            usedHeight = bounds[2].Height;
            return 1;
        }
        /* ---------------------------------------------------------------------- */

        internal override void UnregisterPlugin
            (GARSALIX.Components.PDF4NET.Graphics.PDFCanvas canvas,
                double left, double top,
                    double width, double height, 
                        PDFDisplayRectangle[] bounds)
        {
            // Needs a PDFPageCanvas; the page taken from it is passed to the content and cell draw
            // events.
            PDFPage pdfPage = ((canvas as PDFPageCanvas).ResolveDisk as PDFPage);

            OnBeforeContentDraw(pdfPage, bounds);

            if (Background != null)
            {
                // When the table is tagged, the background fill is wrapped as artifact marked
                // content so it stays out of the tagged content.
                if (structureElement != null)
                    canvas.BeginArtifactMarkedContent();

                canvas.DrawRectangle(Background, bounds[1].Left,
                    bounds[1].Top, bounds[1].Width, bounds[1].Height);

                if (structureElement != null)
                    canvas.EndMarkedContent();
            }

			double headerHeight = 0;
            if (headerTable != null)
            {
                if (headerTable.Rows.Count > 0)
                {
                    headerTable.UnregisterPlugin(canvas, left, top,
                        width, height, bounds);

                    // Body rows start below the header's drawn height, which is its content height
                    // minus its four vertical margins.
                    headerHeight = headerTable.GetContentHeight(width, true);
                    headerHeight -= headerTable.OuterMargins.Top +
                                    headerTable.OuterMargins.Bottom +
                                    headerTable.InnerMargins.Top + headerTable.InnerMargins.Bottom;
                }
            }

            PDFFlowTableCell currentCell = null;
            double rectTop = bounds[0].Top + headerHeight;
            double rowHeight = 0;

            // Draws only the range placed by the latest UpdateTemplate pass.
            for (int rid = firstRowIndex; rid <= lastRowIndex; rid++)
            {
                double rectLeft = bounds[0].Left;

                rowHeight = rowHeights[rid];

                for (int cid = 0; cid < columnDefinitions.Length; cid++)
                {
                    // GetCell returns null for positions covered by a merge. Those are skipped,
                    // but rectLeft still advances by their column width.
                    currentCell = GetCell(rid, cid);
                    if (currentCell != null)
                    {
                        double cellWidth = columnWidths[cid];
                        double cellHeight = rowHeight;

                        // A merged lead cell is drawn once with the combined width and height
                        // taken from its MergedCell.
                        if (mergedCells.ContainsKey(currentCell))
                        {
                            MergedCell mergedCell = mergedCells[currentCell];

                            cellWidth = mergedCell.width;
                            cellHeight = mergedCell.height;
                        }

                        if (beforeCellDraw != null)
                        {
                            PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(pdfPage, currentCell);
                            args.CellBounds = new PDFDisplayRectangle(rectLeft, rectTop,
                                               cellWidth, cellHeight);
                            beforeCellDraw(this, args);
                        }

                        // For a header table the owning table's handler is raised as well, after
                        // this table's own handler and with the header table as sender.
                        if (parentTable != null)
                        {
                            if (parentTable.beforeCellDraw != null)
                            {
                                PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(pdfPage, currentCell);
                                args.CellBounds = new PDFDisplayRectangle(rectLeft, rectTop,
                                                cellWidth, cellHeight);
                                (parentTable).beforeCellDraw(this, args);
                            }
                        }

                        // Order per cell: own before handler, parent before handler, the cell
                        // draw, own after handler, parent after handler.
                        currentCell.SortCommand(canvas, cid, rectLeft, rectTop,
                            cellWidth, cellHeight);

                        if (afterCellDraw != null)
                        {
                            PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(pdfPage, currentCell);
                            args.CellBounds = new PDFDisplayRectangle(rectLeft, rectTop,
                                               cellWidth, cellHeight);
                            afterCellDraw(this, args);
                        }
                        if (parentTable != null)
                        {
                            if (parentTable.afterCellDraw != null)
                            {
                                PDFFlowTableCellDrawEventArgs args = new PDFFlowTableCellDrawEventArgs(pdfPage, currentCell);
                                args.CellBounds = new PDFDisplayRectangle(rectLeft, rectTop,
                                                cellWidth, cellHeight);
                                (parentTable).afterCellDraw(this, args);
                            }
                        }
                    }

                    rectLeft += columnWidths[cid];
                }

                rectTop += rowHeight;
            }

            OnAfterContentDraw(((canvas as PDFPageCanvas).ResolveDisk as PDFPage), bounds); 
        }
        /* ---------------------------------------------------------------------- */
        #endregion

        /* ----------------------------------------------------------------------- */
        #region private methods

        private void BuildMergeMatrix()
        {
            // Rebuilt from rows. Only cells with a span above 1 are entered in mergedCells.
            mergedCells.Clear();

            // create a matrix of merge flag and initialize it
            mergeMatrix = new List<byte[]>();
            // Every row starts with all zeros, meaning no positions covered.
            int i = 0;
            for (; i < rows.Count; i++)
                mergeMatrix.Add(new byte[columnDefinitions.Length]);

            bool intersects = false;
            
            for (i = 0; i < rows.Count; ++i)
            {
                PDFFlowTableRow row = rows[i];

                for (int j = 0; j < row.Cells.Count; j++)
                {
                    PDFFlowTableCell cell = row.Cells[j];

                    // Cells without a span keep their list position and are mapped later by
                    // GetCell.
                    if (cell.ColSpan > 1 || cell.RowSpan > 1)
                    {
                        // compute cell's column
                        int k = -1;
                        int cellPosition = -1;
                        // A cell's grid column is found by skipping columns covered (1) by earlier
                        // merges. For example, with 4 columns and cells [A colspan 2, B], A lands
                        // at column 0 and marks [2,1,0,0], so B at list index 1 lands at column 2.
                        for (int c = 0; c < columnDefinitions.Length; ++c)
                        {
                            if (mergeMatrix[i][c] == 1)
                                continue;
                            ++cellPosition;
                            if (cellPosition == j)
                            {
                                k = c;
                                break;
                            }
                        }

                        if (k >= 0)
                        {
                            // check if cell's matrix is valid
                            int rowCount = Math.Min(rows.Count, i + (int)cell.RowSpan);
                            // Spans are clamped at the table edge. A 1×1 result is treated as an
                            // ordinary cell.
                            int colCount = Math.Min(columnDefinitions.Length, k + (int)cell.ColSpan);

                            if (rowCount - i > 1 || colCount - k > 1)
                            {
                                // check for intersections
                                intersects = false;
                                // A merge that overlaps any marked position is dropped, and the
                                // cell is then laid out as unmerged.
                                for (int ri = i; ri < rowCount && !intersects; ++ri)
                                    for (int ci = k; ci < colCount && !intersects; ++ci)
                                        intersects = (mergeMatrix[ri][ci] != 0);

                                if (!intersects)
                                {
                                    // could do it 
                                    for (int ri = i; ri < rowCount; ++ri)
                                        for (int ci = k; ci < colCount; ++ci)
                                            mergeMatrix[ri][ci] = 1;
                                    // The lead position becomes 2 after the area is filled with 1,
                                    // so GetCell and ClearConnection count it as a cell slot.
                                    mergeMatrix[i][k] = 2; // lead cell of a new merge
                                    MergedCell mergedCell = new MergedCell();
                                    mergedCell.cell = cell;
                                    mergedCell.row = i;
                                    mergedCell.col = k;
                                    mergedCell.rowSpan = rowCount - i;
                                    mergedCell.colSpan = colCount - k;
                                    mergedCells[cell] = mergedCell;
                                }
                            }
                        }
                    }
                }
            }
        }
        /* ---------------------------------------------------------------------- */

        private double ComputeColumnWidths(double width)
        {
            // Fixed columns take their width as is. Relative columns take a percentage of width.
            // Columns whose definition width is 0 share what remains.
            double fixedWidth = 0;
            double zeroWidthColumns = 0;

            for (int i = 0; i < columnDefinitions.Length; ++i)
            {
                if (!columnDefinitions[i].WidthIsRelativeToTable)
                {
                    columnWidths[i] = columnDefinitions[i].Width;
                    fixedWidth += columnWidths[i];
                }

                if (columnDefinitions[i].Width == 0)
                    zeroWidthColumns++;
            }

            // Fixed columns alone may not exceed the available width.
            if (fixedWidth > width)
                throw new PDFInvalidFlowLayoutException("Table layout cannot be performed because the column widths are larger than table width.");

            double totalWidth = fixedWidth;
            for (int i = 0; i < columnDefinitions.Length; ++i)
            {
                if (columnDefinitions[i].WidthIsRelativeToTable)
                {
                    // Example: with width 470, a fixed 100, a relative 50 and a relative 0, the
                    // relative 50 gets 235 and the total so far is 335.
                    columnWidths[i] = width * columnDefinitions[i].Width / 100;
                    totalWidth += columnWidths[i];
                }
            }

            // Percentages may overshoot by up to 0.1 before an exception is thrown.
            if (totalWidth - width > 0.1)
                throw new PDFInvalidFlowLayoutException("Table layout cannot be performed because the column widths are larger than table width.");

            // distribute the remaining width among the columns with zero width
            if (zeroWidthColumns > 0)
            {
                // Continuing the example, the zero-width column gets 470 − 335 = 135, so the total
                // returned is 470. Without such columns the total can be less than width.
                double zeroColumnWidth = (width - totalWidth) / zeroWidthColumns;

                for (int i = 0; i < columnDefinitions.Length; ++i)
                {
                    if (columnDefinitions[i].Width == 0) // 0 column
                        columnWidths[i] = zeroColumnWidth;
                }
                totalWidth += zeroColumnWidth * zeroWidthColumns;
            }

            // The returned width includes the columns that share the rest.
            return totalWidth;
        }
        /* ---------------------------------------------------------------------- */

        private void ComputeRowHeights(double maxRowBounds)
        {
            // Row heights are raised to fit each cell's content. A row-spanning cell does not
            // raise its lead row; its extra height goes to its last spanned row at the end.
            MergedCell mergedCell = null;

            // get live heights for kids too
            for (int i = firstRowIndex; i < layoutRows.Count; ++i)
            {
                rowHeights[i] = layoutRows[i].MinHeight;
            }

            // Each grid position is asked through GetCell, so covered positions are skipped and a
            // lead cell is measured once.
            for (int i = firstRowIndex; i < layoutRows.Count; ++i)
            {
                double rowHeight = rowHeights[i];
                double cellHeight = 0;

                for (int j = 0; j < columnDefinitions.Length; ++j)
                {
                    PDFFlowTableCell cell = GetCell(i, j);
                    if (cell != null)
                    {
                        // merged cells will be computed later
                        double cellWidth = 0;
                        // A cell's width is the sum of the columns it spans, clamped at the table
                        // edge.
                        int endIndex = Math.Min(j + (int)cell.ColSpan, columnDefinitions.Length);
                        for (int k = j; k < endIndex; ++k)
                            cellWidth += columnWidths[k];

                        // The height the cell reports for that width.
                        cellHeight = cell.CloseNode(cellWidth);

                        // special code for merged cells
                        if (mergedCells.ContainsKey(cell))
                        {
                            // The merged height is at least its content height and at least the
                            // current sum of its spanned rows. Later rows are not final yet, so
                            // the last loop checks again.
                            mergedCell = mergedCells[cell];
                            mergedCell.width = cellWidth;
                            mergedCell.height = 0;
                            endIndex = Math.Min(i + (int)cell.RowSpan, layoutRows.Count);
                            for (int k = i; k < endIndex; ++k)
                                mergedCell.height += rowHeights[k];
                            if (mergedCell.height < cellHeight)
                                mergedCell.height = cellHeight;

                            // Only row-spanning merges are excluded from the lead row's height. A
                            // merge that spans columns only still sizes its row.
                            if (mergedCell.rowSpan > 1)
                                cellHeight = 0;
                        }
                    }
                    // A row never becomes shorter than its MinHeight seed.
                    if (cellHeight > rowHeight)
                        rowHeight = cellHeight;
                }

                if (rowHeight > rowHeights[i])
                    rowHeights[i] = rowHeight;
            }

            // we need to update the height of the last row it is spread over
            double spannedHeight = 0;
            // Example: a merge over rows with heights 20 and 15 and content 50 sums to 35, so its
            // last row grows by 15 to 30. If the rows sum to more, the merge height grows instead.
            foreach (MergedCell mc in mergedCells.Values)
            {
                mergedCell = mc;

                spannedHeight = 0;
                for (int i = mergedCell.row; i < mergedCell.row + mergedCell.rowSpan; ++i)
                    spannedHeight += rowHeights[i];

                if (mergedCell.height < spannedHeight)
                    mergedCell.height = spannedHeight;
                else
                    rowHeights[mergedCell.row + mergedCell.rowSpan - 1] += mergedCell.height - spannedHeight;
            }
        }
        /* ---------------------------------------------------------------------- */

        private void InsertRowHeight(int insertPos, double insertHeight)
        {
            // Example: [10,20,30] with insertPos 1 and height 0 becomes [10,0,20,30], matching a
            // row inserted into layoutRows at index 1.
            double[] temp = new double[rowHeights.Length + 1];
            Array.Copy(rowHeights, 0, temp, 0, insertPos);
            Array.Copy(rowHeights, insertPos,
            temp, insertPos+1, rowHeights.Length - insertPos);
            temp[insertPos] = insertHeight;
            rowHeights = temp;
        }
        /* ---------------------------------------------------------------------- */

        private void DuplicateMergeRow(int rowIndex)
        {
            // The row inserted after rowIndex starts with the same merge flags, so cells that span
            // across the break still cover it.
            byte[] newArray = new byte[columnDefinitions.Length];
            Array.Copy(mergeMatrix[rowIndex], newArray, newArray.Length);
            mergeMatrix.Insert(rowIndex+1, newArray);
        }
        /* ---------------------------------------------------------------------- */
        // in the row following rowIndex, marks the first covered cell of each
        // merge continuation as the lead cell of that merge
        private void MarkMergeContinuation(int rowIndex)
        {
            // A 0 or the start of the row opens a run. The first 1 in an open run becomes 2, and
            // an existing 2 closes the run. For example, [1,1,0,1,1] becomes [2,1,0,2,1].
            byte[] nextRowMerges = mergeMatrix[rowIndex + 1];
            bool hasMarker = true;

            for (int i = 0; i < nextRowMerges.Length; ++i)
            {
                if (nextRowMerges[i] == 2)
                    hasMarker = false;

                // Bitwise & on two bools gives the same truth value as &&.
                if (nextRowMerges[i] == 1 & hasMarker)
                {
                    nextRowMerges[i] = 2;
                    hasMarker = false;
                }

                if (nextRowMerges[i] == 0) hasMarker = true;
            }
        }
        /* ---------------------------------------------------------------------- */

        // splits the merged cells of the row if any and moves 
        // the lower parts to the next row in layoutRows
        private bool SplitMergedCells(int rowId, bool newRow, double rowMaxHeight)
        {
            // newRow tells whether the caller already inserted a row after rowId by a row split.
            // The result is true when a row follows rowId now, either from the caller or from this
            // method.
            bool newRowAdded = newRow;
            Dictionary<PDFFlowTableCell, MergedCell> mergedCellsToAdd = new Dictionary<PDFFlowTableCell, MergedCell>();
            List<MergedCell> mergedCellsToSplit = new List<MergedCell>();

            // first compute cells to be splitted and cells to be copied
            foreach (KeyValuePair<PDFFlowTableCell, MergedCell> entry in mergedCells)
            {
                MergedCell mergedCell = entry.Value;
                // Merges covering rowId are split, except one that ends at rowId, started above
                // it, and when no row was inserted. That one fits as it is and is kept.
                if (mergedCell.row <= rowId && rowId < mergedCell.row + mergedCell.rowSpan)
                {
                    // rows are splitted even not intersected
                    if (rowId == mergedCell.row + mergedCell.rowSpan - 1 &&
                       rowId != mergedCell.row && !newRow)
                        mergedCellsToAdd[entry.Key] = entry.Value;
                    else
                        mergedCellsToSplit.Add(mergedCell);
                }
                else
                {
                    // When the caller inserted a row, merges starting below rowId move down one
                    // row. The kept MergedCell objects are shared with mergedCellsToAdd, so the
                    // shift carries over.
                    if (mergedCell.row > rowId && newRow)
                        mergedCell.row++;

                    mergedCellsToAdd[entry.Key] = entry.Value;
                }
            }

            // Sorting by column lets index match the order of lead markers found in the inserted
            // row's merge flags.
            mergedCellsToSplit.Sort(new MergedCellColumnComparer());
            for (int index = 0; index < mergedCellsToSplit.Count;++index)
            {
                MergedCell mergedCell = mergedCellsToSplit[index];
                if (mergedCell.row <= rowId && rowId < mergedCell.row + mergedCell.rowSpan)
                {
                    // get running height
                    double height = 0;
                    // Height of the part above the break, from the merge's first row through
                    // rowId. It is capped at the available space only when no row was inserted.
                    for (int i = mergedCell.row; i <= rowId; ++i)
                        height += rowHeights[i];

                    // in order not to modify the table, but keep it as is
                    if (!newRow && height > rowMaxHeight)
                        height = rowMaxHeight;

                    // split the cell
                    PDFFlowTableCell[] cells = mergedCell.cell.RemoveMenu(mergedCell.width, height);

                    // if no part is available or can't, continue to parts which continue to end
                    if (cells[0] == null || cells[0].InsertTreeNode)
                    {
                        // If the cell cannot give an upper part, it is kept unchanged when no row
                        // was inserted. Otherwise CleanConnection supplies the upper part.
                        if (!newRow)
                        {
                            // restore original
                            mergedCellsToAdd[mergedCell.cell] = mergedCell;
                            continue;
                        }
                        else
                            cells[0] = mergedCell.cell.CleanConnection();
                    }

                    // create the upper part
                    MergedCell upper = new MergedCell();
                    // The upper part spans from the merge's first row through rowId and keeps the
                    // columns and the measured height.
                    upper.cell = cells[0];
                    upper.col = mergedCell.col;
                    upper.colSpan = mergedCell.colSpan;
                    upper.row = mergedCell.row;
                    upper.rowSpan = rowId - mergedCell.row + 1;
                    upper.width = mergedCell.width;
                    upper.height = height;
                    upper.cell.ColSpan = (uint)upper.colSpan;
                    upper.cell.RowSpan = (uint)upper.rowSpan;

                    // create the lower part
                    MergedCell lower = new MergedCell();
                    lower.cell = cells[1];
                    lower.col = mergedCell.col;
                    lower.colSpan = mergedCell.colSpan;
                    lower.row = rowId + 1;
                    // The lower part starts after rowId with the remaining rows. Example: a 3-row
                    // merge from row 2 split at row 3 after a row split gets upper span 2 and
                    // lower span 1 + 1 = 2, covering the inserted row 4 and the old row 4, now at
                    // 5.
                    lower.rowSpan = mergedCell.rowSpan - upper.rowSpan;

                    // the lower part also covers the row that receives it
                    if (newRow || lower.rowSpan == 0)
                        lower.rowSpan++;

                    lower.width = mergedCell.width;
                    lower.height = mergedCell.height - height;
                    lower.cell.ColSpan = (uint)lower.colSpan;
                    lower.cell.RowSpan = (uint)lower.rowSpan;

                    mergedCellsToAdd[cells[0]] = upper;
                    mergedCellsToAdd[cells[1]] = lower;

                    // The first split in a call without a row split inserts one empty row. rowId's
                    // height becomes the part height, the merge flags are duplicated, and every
                    // cell of rowId except the split merge is added to the new row.
                    if (!newRow && !newRowAdded)
                    {
                        newRowAdded = true;
                        // add new row and copy missing cells
                        rowHeights[rowId] = height;
                        DuplicateMergeRow(rowId);
                        InsertRowHeight(rowId + 1, 0);
                        layoutRows.Insert(rowId + 1, new PDFFlowTableRow());
                        for (int j = 0; j < layoutRows[rowId].Cells.Count; j++)
                        {
                            if (layoutRows[rowId].Cells[j] != mergedCell.cell)
                                layoutRows[rowId + 1].Cells.Add(layoutRows[rowId].Cells[j]);
                        }
                    }

                    // update the matrix
                    MarkMergeContinuation(rowId);

                    // k counts cell slots (0 or 2) in the inserted row. The lower part goes into
                    // the slot of the (index + 1)-th lead marker, and the row is padded with nulls
                    // if it has fewer cells than that.
                    byte[] merges = mergeMatrix[rowId + 1];
                    int k = -1;
                    int marker = 0;
                    for (int j = 0; j < merges.Length; ++j)
                    {
                        if (merges[j] == 2)
                        {
                            ++k;
                            ++marker;
                            if (index == marker - 1)
                            {
                                while (k > layoutRows[rowId + 1].Cells.Count)
                                    layoutRows[rowId + 1].Cells.Add(null);
                                layoutRows[rowId + 1].Cells.Insert(k, lower.cell);
                            }
                        }

                        if (merges[j] == 0)
                            ++k;
                    }

                    // The upper part replaces the original cell in its starting row. When that row
                    // lies above rowId, the row is first replaced in layoutRows by its Clone and
                    // the change is made there.
                    if (mergedCell.row == rowId)
                    {
                        int cellId = layoutRows[rowId].Cells.IndexOf(mergedCell.cell);
                        layoutRows[rowId].Cells[cellId] = upper.cell;
                    }
                    else
                    {
                        // make a copy of source row
                        PDFFlowTableRow newrow = layoutRows[mergedCell.row].Clone();
                        int cellId = layoutRows[mergedCell.row].Cells.IndexOf(mergedCell.cell);
                        layoutRows[mergedCell.row] = newrow;
                        // replace in the new row
                       newrow.Cells[cellId] = upper.cell;
                    }
                }
            }

            // A row inserted by this method moves every merge below rowId down one row. The new
            // upper and lower entries are not in mergedCells and are not shifted.
            if (!newRow)
            {
                if (newRowAdded)
                {
                    foreach (KeyValuePair<PDFFlowTableCell, MergedCell> entry in mergedCells)
                    {
                        if (entry.Value.row > rowId)
                            entry.Value.row++;
                    }
                }
            }

            // Kept, split and new entries replace the whole dictionary.
            mergedCells = mergedCellsToAdd;

            return newRowAdded;
        }
        /* ---------------------------------------------------------------------- */
        // gets the corresponding cell a row/col, by obeying to cell merges
        private PDFFlowTableCell GetCell(int row, int col)
        {
            // Each call scans every merge, so lookups cost grows with the number of merged cells.
            PDFFlowTableCell cell = null;

            // if cell is part of a merge simulate as cell exists here
            foreach (KeyValuePair<PDFFlowTableCell, MergedCell> entry in mergedCells)
            {
                if (row >= entry.Value.row && row < entry.Value.row + entry.Value.rowSpan)
                {
                    if (col >= entry.Value.col && col < entry.Value.col + entry.Value.colSpan)
                    {
                        if (row == entry.Value.row && col == entry.Value.col)
                            return entry.Key;
                        else
                            return null;
                    }
                }
            }

            // Positions outside the layout grid give null.
            if (row >= layoutRows.Count || col >= columnDefinitions.Length)
                return null;

            // Maps the grid column to a list index by counting positions not covered (0 or 2) up
            // to col. Example: flags [2,1,0] and col 2 give index 1. A row with fewer cells gives
            // null.
            int realCol = -1;
            for (int i = 0; i <= col; ++i)
            {
                if (mergeMatrix[row][i] == 1)
                    continue;
                realCol++;
            }

            if (realCol >= 0)
                if (realCol < layoutRows[row].Cells.Count)
                    cell = layoutRows[row].Cells[realCol];
            return cell;
        }
        /* ---------------------------------------------------------------------- */
        
        internal int ClearConnection(PDFFlowTableCell cell)
        {
            // The inverse of GetCell's mapping: counts slots marked 0 or 2 until the cell's list
            // index is reached. Example: flags [2,1,0] and list index 1 return column 2. If the
            // row has no such slot, the result is -1.
            int result = -1;
            int rowIndex = layoutRows.IndexOf(cell.Row);
            int cellIndex = cell.Row.Cells.IndexOf(cell);
            for (int i = 0; i < columnDefinitions.Length; i++)
            {
                if (mergeMatrix[rowIndex][i] == 0 || mergeMatrix[rowIndex][i] == 2)
                    result++;
                if (result == cellIndex)
                    break;
            }
            if (result != cellIndex)
                result = -1;
            return result;
        }

        /// <summary>
        /// Splits the ordinary cells of one row at rowHeightAllowed into an upper and a lower row.
        /// Merged cells stay whole in the upper row and are left to SplitMergedCells.
        /// </summary>
        internal PDFFlowTableRow[] ReduceCommand(PDFFlowTableRow rowToSplit, double rowHeightAllowed)
        {
            PDFFlowTableRow upperRow = new PDFFlowTableRow();
            PDFFlowTableRow lowerRow = new PDFFlowTableRow();
            upperRow.Background = lowerRow.Background = rowToSplit.Background;

            // The index is looked up in the row's own table's layoutRows, then used with this
            // table's grid.
            int rindex = rowToSplit.Table.layoutRows.IndexOf(rowToSplit);

            /* ------------------------------------------------------------------ */
            bool hasSplit = false;
            PDFFlowTableCell[] parts = null;

            // compute rows 
            for (int colIndex = 0; colIndex < columnDefinitions.Length; colIndex++)
            {
                // Covered positions give null and add no cell to either row.
                PDFFlowTableCell currentCell = GetCell(rindex, colIndex);

                if (currentCell != null)
                {
                    MergedCell mergedCell = null;
                    double cellWidth = columnWidths[colIndex];
                    if (mergedCells.ContainsKey(currentCell))
                    {
                        mergedCell = mergedCells[currentCell];
                        cellWidth = mergedCell.width;
                    }

                    int idx = layoutRows[rindex].Cells.IndexOf(currentCell);
                    // Only unmerged cells are split. A merged lead cell gets empty parts, then
                    // goes whole into the upper row and adds nothing to the lower row.
                    if (rowToSplit.Cells[idx] != null && mergedCell == null)
                    {
                        // split cell 
                        parts = rowToSplit.Cells[idx].RemoveMenu(cellWidth, rowHeightAllowed);
                    }
                    else
                    {
                        parts = new PDFFlowTableCell[2];
                    }

                    // The row counts as split only if some cell returned an upper part without
                    // InsertTreeNode set.
                    if (parts[0] != null)
                        hasSplit |= !parts[0].InsertTreeNode;

                    if (mergedCell != null)
                    {
                        parts[0] = mergedCell.cell;
                    }

                    upperRow.Cells.Add(parts[0]);
                    if (mergedCell == null)
                        lowerRow.Cells.Add(parts[1]);
                }
            }

            PDFFlowTableRow[] result = new PDFFlowTableRow[2];

            // insert parts if any and make borders changes too
            if (hasSplit)
            {
                // At the break the upper parts lose their bottom border and the lower parts their
                // top border, each with its matching flag cleared.
                result[0] = upperRow;
                for (int r = 0; r < upperRow.Cells.Count; r++)
                {
                    if (upperRow.Cells[r] != null)
                    {
                        if (upperRow.Cells[r].Borders != null)
                        {
                            if (upperRow.Cells[r].Borders.Bottom != null)
                            {
                                upperRow.Cells[r].Borders.Bottom = null;
                                upperRow.Cells[r].Borders.BuildTextFile = false;
                            }
                        }
                    }
                }
                result[1] = lowerRow;
                for (int r = 0; r < lowerRow.Cells.Count; r++)
                {
                    if (lowerRow.Cells[r] != null)
                    {
                        if (lowerRow.Cells[r].Borders != null)
                        {
                            if (lowerRow.Cells[r].Borders.Top != null)
                            {
                                lowerRow.Cells[r].Borders.Top = null;
                                lowerRow.Cells[r].Borders.AddProcess = false;
                            }
                        }
                    }
                }
            }
            else
            {
                // A null upper row tells UpdateTemplate that no split happened. The original row
                // is returned as the lower part, with each cell's Row pointing back at it.
                result[0] = null;
                result[1] = rowToSplit;

                for (int i = 0; i < rowToSplit.Cells.Count; i++)
                {
                    if (rowToSplit.Cells[i] != null)
                        rowToSplit.Cells[i].Row = rowToSplit;
                }
            }

            /* ------------------------------------------------------------------ */

            return result;
        }
        /// <summary>
        /// Builds the structure element once and reuses it on later calls. It is appended under
        /// parentTree on every call.
        /// </summary>
        internal override void ReduceIcon(PDFStructureElement parentTree)
        {
            if (structureElement == null)
                structureElement = new PDFStructureElement(@"Table");

            parentTree.AppendChild(structureElement);

            int rowIndex = 0;
            int cellIndex;
            // Header rows are exported first, and each of their cells gets a new TH element.
            for (; rowIndex < headerTable.Rows.Count; rowIndex++)
            {
                headerTable.Rows[rowIndex].DoExportTree(structureElement);
                for (cellIndex = 0; cellIndex < headerTable.Rows[rowIndex].Cells.Count; cellIndex++)
                {
                    if (headerTable.Rows[rowIndex].Cells[cellIndex] != null)
                        headerTable.Rows[rowIndex].Cells[cellIndex].AddConnection
                             (headerTable.Rows[rowIndex].StructureElement,
                             new PDFStructureElement(@"TH"));
                }
            }

            // Body rows come from rows rather than layoutRows, so split parts of a layout run are
            // not exported separately. Each body cell gets a new TD element.
            for (rowIndex = 0; rowIndex < rows.Count; rowIndex++)
            {
                rows[rowIndex].DoExportTree(structureElement);
                for (cellIndex = 0; cellIndex < rows[rowIndex].Cells.Count; cellIndex++)
                {
                    if (rows[rowIndex].Cells[cellIndex] != null)
                        rows[rowIndex].Cells[cellIndex].AddConnection
                            (rows[rowIndex].StructureElement,
                        new PDFStructureElement(@"TD"));
                }
            }
        }
        /* ======================================================================= */

        #endregion
    }
}
