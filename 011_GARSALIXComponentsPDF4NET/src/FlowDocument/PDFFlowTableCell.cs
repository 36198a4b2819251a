/*
 * Abstract base for a table cell that stores per-cell layout and style settings and works out the
 * effective values by falling back from the cell to its row, table or column. Background, borders
 * and alignment are resolved this way. SaveDirectory and TestBookmark draw the resolved background
 * and borders onto a canvas. When a structure element is attached, they wrap that drawing as
 * artifact marked content. The "Set" flags record whether a public setter ran, which is how an
 * explicit value is told apart from an untouched default. The internal virtual methods return
 * empty defaults and are meant to be overridden by concrete cell types.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a cell in a table
	/// </summary>
	public abstract class PDFFlowTableCell
	{
		/// <summary>
		/// Gets or sets the width of cell the last time the height was calculated
		/// </summary>
		protected double widthForCellHeight;
		/// <summary>
		/// Gets or sets the height of cell the last time the height was calculated
		/// </summary>
		protected double cellHeight;

		/// <summary>
		/// Assigned through the internal Row setter and null until the cell is attached to a row.
		/// The border and alignment fallbacks check it before reaching the table.
		/// </summary>
		private PDFFlowTableRow row;
		private PDFBrush background;
		private PDFFlowContentMargins innerMargins;
		private uint rowSpan;
		private uint colSpan;
		private PDFGraphicAlign horizontalAlign;
		private PDFGraphicAlign verticalAlign;
		/// <summary>
		/// These become true once the public alignment setters run. EnableDockingPane and
		/// PublishDomain then use the cell's own value instead of the column's. DisconnectDisk and
		/// CloseMethod expose them for reading and resetting.
		/// </summary>
		private bool horizontalAlignSet;
		private bool verticalAlignSet;
		private PDFFlowContentBorders borders;
		/// <summary>
		/// Gets or sets the structure element for the cell
		/// </summary>
		protected PDFStructureElement structureElement;
		private object tag;
		/// <summary>
		/// Set by the Borders setter even when null is assigned. An explicit null then means no
		/// inherited table border, while a cell whose Borders was never set still inherits it.
		/// </summary>
		private bool bordersSet;
		/// <summary>
		/// CheckAssembly returns the negation of this flag, and RemoveWindow reads and writes it.
		/// </summary>
		private bool internalFlag;

		/// <summary>
		/// Initializes a new instance of the PDFFlowTableCell
		/// </summary>
		public PDFFlowTableCell()
			: base()
		{
			background = null;
			innerMargins = new PDFFlowContentMargins();
			horizontalAlign = PDFGraphicAlign.Near;
			verticalAlign = PDFGraphicAlign.Near;
			// Starts at -1, so no height is recorded yet for any width. The base AllocateStore
			// ignores it and returns cellHeight, which starts at 0.
			widthForCellHeight = -1;
			cellHeight = 0;
			// Spans start at 1, the smallest value their setters accept.
			rowSpan = 1;
			colSpan = 1;
			internalFlag = false;
		}

		internal virtual bool CheckAssembly
		{
			get
			{
				return !internalFlag;
			}
		}

		/// <summary>
		/// Gets the PDFFlowTableRow instance containing the cell
		/// </summary>
		public PDFFlowTableRow Row
		{
			get
			{
				return row;
			}
			internal set
			{
				row = value;
			}
		}

		/// <summary>
		/// Gets or sets the background of the PDFFlowTableCell
		/// </summary>
		public PDFBrush Background
		{
			get
			{
				return background;
			}
			set
			{
				background = value;
			}
		}

		/// <summary>
		/// Gets or sets the inner margins of the PDFFlowTableCell
		/// </summary>
		public PDFFlowContentMargins InnerMargins
		{
			get
			{
				return innerMargins;
			}
			set
			{
				// Rejecting null keeps innerMargins non-null from construction onward.
				if (value == null)
					throw new System.ArgumentNullException(Win.TreeNodeStack.SortEmulator(97812));
				innerMargins = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of rows spanned by this cell
		/// </summary>
		public uint RowSpan
		{
			get
			{
				return rowSpan;
			}
			set
			{
				// The spans are uint, so zero is the only value that fails this check.
				if (value < 1)
					throw new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(98254));
				rowSpan = value;
			}
		}

		/// <summary>
		/// Gets or sets the number of columns spanned by this cell
		/// </summary>
		public uint ColSpan
		{
			get
			{
				return colSpan;
			}
			set
			{
				if (value < 1)
					throw new ArgumentOutOfRangeException(Win.TreeNodeStack.SortEmulator(98315));
				colSpan = value;
			}
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the cell
		/// </summary>
		public PDFGraphicAlign HorizontalAlign
		{
			get
			{
				return horizontalAlign;
			}
			set
			{
				horizontalAlign = value;
				horizontalAlignSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the cell
		/// </summary>
		public PDFGraphicAlign VerticalAlign
		{
			get
			{
				return verticalAlign;
			}
			set
			{
				verticalAlign = value;
				verticalAlignSet = true;
			}
		}

		internal bool DisconnectDisk
		{
			get
			{
				return horizontalAlignSet;
			}
			set
			{
				horizontalAlignSet = value;
			}
		}

		internal bool CloseMethod
		{
			get
			{
				return verticalAlignSet;
			}
			set
			{
				verticalAlignSet = value;
			}
		}

		/// <summary>
		/// Gets or sets the borders of the cell
		/// </summary>
		public PDFFlowContentBorders Borders
		{
			get
			{
				return borders;
			}
			set
			{
				borders = value;
				// Recording the assignment here lets the border resolvers treat "Borders = null"
				// as "no borders" rather than "inherit".
				bordersSet = true;
			}
		}

		/// <summary>
		/// Gets or sets the strucutre element corresponding to the cell content
		/// </summary>
		public PDFStructureElement StructureElement
		{
			get
			{
				return structureElement;
			}
			set
			{
				structureElement = value;
			}
		}

		/// <summary>
		/// Gets or sets an arbitrary object associated with this PDFFlowTableCell.
		/// </summary>
		public object Tag
		{
			get
			{
				return tag;
			}
			set
			{
				tag = value;
			}
		}

		internal bool BatchBuildMenu
		{
			get
			{
				return bordersSet;
			}
			set
			{
				bordersSet = value;
			}
		}

		internal bool RemoveWindow
		{
			get
			{
				return internalFlag;
			}
			set
			{
				internalFlag = value;
			}
		}

		internal virtual PDFFlowTableCell NavigateDomain()
		{
			return null;
		}

		internal virtual PDFFlowTableCell GenerateWindow()
		{
			return null;
		}

		/// <summary>
		/// The base version ignores width and returns the cached height, which is 0 unless a
		/// subclass stores one.
		/// </summary>
		internal virtual double AllocateStore(double width)
		{
			return cellHeight;
		}

		internal virtual PDFFlowTableCell[] ViewTextFile(double width, double height)
		{
			return null;
		}

		internal virtual void SavePath(PDFCanvas canvas, int columnIndex, double x, double y, double width, double height)
		{
		}

		internal void SaveDirectory(GARSALIX.Components.PDF4NET.Graphics.PDFCanvas canvas, int columnIndex, double x, double y, double width, double height)
		{
			// The brush is resolved by PublishProcess: cell first, then row, then column.
			PDFBrush brush = PublishProcess(columnIndex);
			if (brush != null)
			{

				// With a structure element present, the decorative fill is tagged as an artifact,
				// which keeps it out of the logical structure content.
				if (structureElement != null)
					canvas.BeginArtifactMarkedContent();
				canvas.DrawRectangle(brush, x, y, width, height);
				if (structureElement != null)
					canvas.EndMarkedContent();
			}
		}

		internal void TestBookmark(GARSALIX.Components.PDF4NET.Graphics.PDFCanvas canvas, double x, double y, double width, double height)
		{
			// Each side's pen is resolved independently (top, right, bottom, left), then passed to
			// the overload that does the drawing.
			PDFPen pen = RebuildSolution();
			PDFPen pen1 = FreeStream();
			PDFPen pen2 = FreeEditor();
			PDFPen pen3 = ConnectStub();
			TestBookmark(canvas, pen, pen1, pen2, pen3, x, y, width, height);
		}

		internal void TestBookmark(
			GARSALIX.Components.PDF4NET.Graphics.PDFCanvas canvas, GARSALIX.Components.PDF4NET.Graphics.PDFPen topPen, GARSALIX.Components.PDF4NET.Graphics.PDFPen rightPen,
			GARSALIX.Components.PDF4NET.Graphics.PDFPen bottomPen, GARSALIX.Components.PDF4NET.Graphics.PDFPen leftPen, double x, double y, double width, double height)
		{
            // If all four sides resolve to the same non-null pen (by ==), one rectangle is stroked
            // instead of four separate lines.
            if ((topPen != null) &&
                topPen == rightPen &&
                rightPen == bottomPen &&
                bottomPen == leftPen &&
                leftPen == topPen)
            {
                if (structureElement != null)
                    canvas.BeginArtifactMarkedContent();
                canvas.DrawRectangle(topPen, x, y, width, height);
                if (structureElement != null)
                    canvas.EndMarkedContent();
            }
            else
            {

                // The artifact block is opened only if at least one side will be drawn, so no
                // empty marked-content sequence is emitted.
                bool number = topPen != null || bottomPen != null || rightPen != null || leftPen != null;
                if (structureElement != null && number)
                    canvas.BeginArtifactMarkedContent();

                double offY1 = 0;
                if (topPen != null)
                {
                    canvas.DrawLine(topPen, x, y, x + width, y);
                    // Half the stroke width of the horizontal lines is recorded so the vertical
                    // lines can reach into the corners.
                    offY1 = topPen.Width / 2;
                }

                double offY2 = 0;
                if (bottomPen != null)
                {
                    canvas.DrawLine(bottomPen, x + width, y + height,
                        x, y + height);
                    offY2 = bottomPen.Width / 2;
                }

                if (rightPen != null)
                {
                    double offX1 = offY1;
                    double offX2 = offY2;
                    // A flat-capped vertical line stops exactly at its endpoints, so it is
                    // lengthened by half of the top and bottom pen widths. For example, with top
                    // width 2 and bottom width 4, the right line runs from y-1 to y+height+2.
                    // Other cap styles already extend past the endpoints, so no offset is added.
                    if (rightPen.LineCap != GARSALIX.Components.PDF4NET.Graphics.PDFLineCap.Flat)
                    {
                        offX1 = offX2 = 0;
                    }
                    canvas.DrawLine(rightPen, x + width, y - offX1, x + width,
                        y + height + offX2);
                }
                if (leftPen != null)
                {
                    double offX1 = offY1;
                    double offX2 = offY2;
                    if (leftPen.LineCap != GARSALIX.Components.PDF4NET.Graphics.PDFLineCap.Flat)
                    {
                        offX1 = offX2 = 0;
                    }
                    canvas.DrawLine(leftPen, x, y + height + offX2, x,
                        y - offX1);
                }
                if (structureElement != null && number)
                    canvas.EndMarkedContent();
            }
		}

		internal int SortPartition()
		{
			// This requires the cell to be in a row whose Table is set; neither is checked here.
			return row.Table.RebuildPartition(this);
		}

		/// <summary>
		/// An explicit top pen wins. Otherwise, because &amp;&amp; binds tighter than ||, the
		/// table's Border is inherited in two cases: when Borders was never assigned, or when a
		/// borders object exists with a null Top and its EditPath flag false. In every other case
		/// the result is null and no line is drawn; for example, Borders explicitly set to null
		/// yields no top line.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Graphics.PDFPen RebuildSolution()
		{
			PDFPen t = null;
			if (borders != null && borders.Top != null)
			{
				t = borders.Top;
			}
			else if(borders == null && bordersSet == false || borders != null && borders.Top == null && borders.EditPath == false)
			{
				if(row != null)
				{
					if(row.Table != null)
						t = row.Table.Border;
				}
			}
			return t;
		}

		/// <summary>
		/// Same rule as RebuildSolution for the right side, gated by the borders' UncheckAspect
		/// flag.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Graphics.PDFPen FreeStream()
		{
			PDFPen t = null;
			if (borders != null && borders.Right != null)
			{
				t = borders.Right;
			}
			else if(borders == null && bordersSet == false || borders != null && borders.Right == null && borders.UncheckAspect == false)
			{
				if(row != null)
				{
					if(row.Table != null)
						t = row.Table.Border;
				}
			}
			return t;
		}

		/// <summary>
		/// Same rule for the bottom side, gated by CleanProcess.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Graphics.PDFPen FreeEditor()
		{
			PDFPen t = null;
			if (borders != null && borders.Bottom != null)
			{
				t = borders.Bottom;
			}
			else if(borders == null && bordersSet == false || borders != null && borders.Bottom == null && borders.CleanProcess == false)
			{
				if(row != null)
				{
					if(row.Table != null)
						t = row.Table.Border;
				}
			}
			return t;
		}

		/// <summary>
		/// Same rule for the left side, gated by InsertDisk.
		/// </summary>
		internal GARSALIX.Components.PDF4NET.Graphics.PDFPen ConnectStub()
		{
			PDFPen t = null;
			if (borders != null && borders.Left != null)
			{
				t = borders.Left;
			}
			else if(borders == null && bordersSet == false || borders != null && borders.Left == null && borders.InsertDisk == false)
			{
				if (row != null && row.Table != null)
					t = row.Table.Border;
			}
			return t;
		}

		internal GARSALIX.Components.PDF4NET.Graphics.PDFBrush PublishProcess(int columnIndex)
		{
			// Precedence is cell, then row, then the column at columnIndex. Once a row is
			// attached, the column lookup needs row.Table to be set and columnIndex to be valid.
			PDFBrush t = background;
			if(t == null)
			{
				if (this.row != null)
				{
					t = this.row.Background;
					if(t == null)
						t = this.row.Table.Columns[columnIndex].Background;
				}
			}
			return t;
		}

		internal PDFGraphicAlign EnableDockingPane(int columnIndex)
		{
			// An explicitly set cell alignment wins. Otherwise the column's alignment is used, and
			// Near is kept when the cell has no row or table.
			PDFGraphicAlign r = PDFGraphicAlign.Near;
			if(horizontalAlignSet == true)
				r = horizontalAlign;
			else
				if(this.row != null)
					if(this.row.Table != null)
						r = this.row.Table.Columns[columnIndex].HorizontalAlign;
			return r;
		}

		internal PDFGraphicAlign PublishDomain(int columnIndex)
		{
			PDFGraphicAlign r = PDFGraphicAlign.Near;
			if(verticalAlignSet == true)
				r = verticalAlign;
			else
				if(this.row != null)
					if(this.row.Table != null)
						r = this.row.Table.Columns[columnIndex].VerticalAlign;
			return r;
		}

		internal virtual void ExitTreeNode(PDFStructureElement parentElement, PDFStructureElement cellElement)
		{
			// An existing structure element is kept, and cellElement is adopted only when none is
			// set. Whichever is current is then appended under parentElement, which must be
			// non-null.
			if(this.structureElement == null)
				this.structureElement = cellElement;
			parentElement.AppendChild(this.structureElement);
		}

	}
}
