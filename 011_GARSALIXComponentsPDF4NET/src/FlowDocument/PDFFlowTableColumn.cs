using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
	/// <summary>
	/// Represents a column of a table
	/// </summary>
	public class PDFFlowTableColumn
	{
		private double width;
		/// <summary>
		/// When this is true, Width is read as a percentage of the table width. For example, 25 on
		/// a 400pt table gives 100pt.
		/// </summary>
		private bool widthIsRelativeToTable;
		private PDFGraphicAlign horizontalAlign;
		private PDFGraphicAlign verticalAlign;
		private PDFBrush background;

		/// <summary>
		/// Initializes a new instance of the PDFFlowTableColumn
		/// </summary>
		public PDFFlowTableColumn()
			: this(0)
		{
		}

        /// <summary>
        /// Initializes a new instance of the PDFFlowTableColumn with the data from <paramref name="source"/>
        /// </summary>
        /// <param name="source"></param>
        public PDFFlowTableColumn(PDFFlowTableColumn source)
        {
            // This is a shallow copy, so the background brush instance is shared with source.
            // Source must not be null.
            this.width = source.width;
            this.widthIsRelativeToTable = source.widthIsRelativeToTable;
            this.horizontalAlign = source.horizontalAlign;
            this.verticalAlign = source.verticalAlign;
            this.background = source.background;
        }

		/// <summary>
		/// Initializes a new instance of the PDFFlowTableColumn with an absolute width
		/// </summary>
		/// <param name="width"></param>
		public PDFFlowTableColumn(double width)
			: this(width, false)
		{
		}

		/// <summary>
		/// Initializes a new instance of the PDFFlowTableColumn
		/// </summary>
		/// <param name="width"></param>
		/// <param name="widthIsRelativeToTable">true to make the <paramref name="width"/> relative to the width of the table, false otherwise</param>
		public PDFFlowTableColumn(double width, bool widthIsRelativeToTable)
			: this(width, PDFGraphicAlign.Near, PDFGraphicAlign.Near, null)
		{
			// The chained constructor resets this to false, so it has to be assigned after that
			// call.
			this.widthIsRelativeToTable = widthIsRelativeToTable;
		}

		/// <summary>
		/// Initializes a new instance of the PDFFlowTableColumn
		/// </summary>
		/// <param name="width"></param>
		/// <param name="horizontalAlign"></param>
		/// <param name="verticalAlign"></param>
		/// <param name="background"></param>
		public PDFFlowTableColumn(double width, PDFGraphicAlign horizontalAlign, PDFGraphicAlign verticalAlign, PDFBrush background)
		{
			this.width = width;
			// Widths are absolute unless a constructor or the property sets otherwise.
			this.widthIsRelativeToTable = false;
			this.horizontalAlign = horizontalAlign;
			this.verticalAlign = verticalAlign;
			this.background = background;
		}

		/// <summary>
		/// Gets or sets the width of the table column
		/// </summary>
		public double Width
		{
			get
			{
				return width;
			}
			set
			{
				width = value;
			}
		}

		/// <summary>
		/// Gets or sets whether the width is relative to the table width.
		/// If <c>true</c> the width is a percentage of the table's width; otherwise, it is an absolute value.
		/// </summary>
		public bool WidthIsRelativeToTable
		{
			get
			{
				return widthIsRelativeToTable;
			}
			set
			{
				widthIsRelativeToTable = value;
			}
		}

		/// <summary>
		/// Gets or sets the horizontal alignment of the cells from this column
		/// </summary>
		public PDFGraphicAlign HorizontalAlign
		{
			get
			{
				return horizontalAlign;
			}
			set
			{
				// Cells use this only when their own HorizontalAlign has not been explicitly set.
				horizontalAlign = value;
			}
		}

		/// <summary>
		/// Gets or sets the vertical alignment of the cells from this column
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
			}
		}

		/// <summary>
		/// Gets or sets the background of the cells from this column. The background is painted only when PDFFlowTableRow.Background and PDFFlowTableCell.Background are not set.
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
	}
}
