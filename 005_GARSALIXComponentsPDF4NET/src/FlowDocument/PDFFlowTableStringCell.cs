/*
 * Holds one table cell of plain text and does the three layout jobs the flow table asks of it:
 * measuring its height for a given width, splitting across a page break, and drawing. CloseNode
 * caches the height in the base fields widthForCellHeight and cellHeight, so it is worked out
 * again only when the width changes. Splits and copies come from the copy constructor, so each
 * piece has its own InnerMargins that can be trimmed without touching this cell. Multiline text is
 * wrapped by PDFTextEngine, while single-line text is drawn at a point and, in NoOverflow mode,
 * clipped to the cell.
 */
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Graphics.Text;

namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /// <summary>
    /// Flow table cell with string. 
    /// </summary>
    public class PDFFlowTableStringCell : PDFFlowTableCell
    {
        /// <summary>
        /// May be null or empty; CloseNode then falls back to the base height and SortCommand skips
        /// the text when it is null.
        /// </summary>
        string _string;
        bool _bIsMultiline;
        bool _bForceLongWordsWrap;
        /// <summary>
        /// NoOverflow clips single-line text to the cell's inner border box when drawing; multiline
        /// text is never clipped here.
        /// </summary>
        PDFFlowTableStringCellOverflowMode _stringOverflowMode;
        PDFBrush _textColor;
        PDFFont _font;

        /// <summary>
        /// Constructs a default PDFFlowTableStringCell object. 
        /// </summary>
        public PDFFlowTableStringCell()
            : this("")
        {
        }

        /// <summary>
        /// Constructs a PDFFlowTableStringCell object with specified string.
        /// </summary>
        /// <param name="content">The specified string.</param>
        public PDFFlowTableStringCell(string content)
            : this(content, false)
        {
        }

        /// <summary>
        /// Constructs a PDFFlowTableStringCell object with specified string. 
        /// </summary>
        /// <param name="content">The specified string.</param>
        /// <param name="multiline">Whether this string cell is multi-line.</param>
        public PDFFlowTableStringCell(string content, bool multiline)
        {
            _string = content;
            _bIsMultiline = multiline;
            _stringOverflowMode = PDFFlowTableStringCellOverflowMode.NoOverflow;
            // Defaults to Helvetica 10 in black, so a new cell can be measured and drawn without
            // further setup.
            _font = new PDFStandardFont(PDFStandardFontFace.Helvetica, 10);
            _textColor = new PDFBrush(PDFRgbColor.Black);
        }

        /// <summary>
        /// The copy constructor.
        /// </summary>
        /// <param name="source">The source cell.</param>
        public PDFFlowTableStringCell(PDFFlowTableStringCell source)
        {
            // Font and text brush are shared with the source, not duplicated, so changing one of
            // those objects later affects both cells.
            _string = source._string;
            _bIsMultiline = source._bIsMultiline;
            _bForceLongWordsWrap = source._bForceLongWordsWrap;
            _stringOverflowMode = source.OverflowMode;
            Background = source.Background;
            _textColor = source._textColor;
            _font = source._font;
            // InnerMargins gets its own copy because split pieces zero their top or bottom margin
            // and must not change the source.
            InnerMargins = new PDFFlowContentMargins(source.InnerMargins);
            // Borders and EnableOutline are copied only when the source has borders; otherwise the
            // new cell keeps its own defaults.
            if (source.Borders != null)
            {
                Borders = new PDFFlowContentBorders(source.Borders);
                EnableOutline = source.EnableOutline;
            }

            HorizontalAlign = source.HorizontalAlign;
            HorizontalAlignSpecified = source.HorizontalAlignSpecified;
            VerticalAlign = source.VerticalAlign;
            VerticalAlignSpecified = source.VerticalAlignSpecified;
            ColSpan = source.ColSpan;
            RowSpan = source.RowSpan;
        }

        /// <summary>
        /// The string of the cell. 
        /// </summary>
        public string Content{
			get{
                return _string;
            }
			set{
                _string = value;
            }
		}

        /// <summary>
		/// Gets or sets whether the PDFFlowTableStringCell is multiline.
		/// </summary>
		public bool Multiline {
            get {
                return _bIsMultiline;
            }
            set {
                _bIsMultiline = value;
            }
        }

		/// <summary>
        /// Gets or sets whether the PDFFlowTableStringCell forces long words wrap.
		/// </summary>
		public bool ForceLongWordsWrap{
			get{
                return _bForceLongWordsWrap;
            }
			set{
                _bForceLongWordsWrap = value;
            }
		}
		
		/// <summary>
		/// Gets or sets the overflow mode of the flow table string cell.
		/// </summary>
		public PDFFlowTableStringCellOverflowMode OverflowMode{
			get{
                return _stringOverflowMode;
            }
			set{
                _stringOverflowMode = value;
            }
		}

		/// <summary>
		/// The color of the flow table string cell.
		/// </summary>
		public PDFBrush Color {
            get {
                return _textColor;
            }
            set {
                _textColor = value;
            }
        }
		
		/// <summary>
		/// The font of the flow table string cell.
		/// </summary>
		public PDFFont Font {
            get {
                return _font;
            }
            set {
                _font = value;
            }
        }

        //overrides
        internal override PDFFlowTableCell EnableFunction()
        {
            // Returns a full copy built by the copy constructor, text included.
            return new PDFFlowTableStringCell(this);
        }

        internal override PDFFlowTableCell CleanConnection()
        {
            // Same cell settings with the text removed, giving an empty cell of this style for a
            // new page.
            PDFFlowTableStringCell cloneCellForNewPage = Clone() as PDFFlowTableStringCell;
            cloneCellForNewPage._string = "";
            return cloneCellForNewPage;
        }

        internal override double CloseNode(double width)
        {
            // The cached height is reused while the width matches, so this branch is the only
            // place the height is measured.
            if (widthForCellHeight != width)
            {
                widthForCellHeight = width;
                cellHeight = 0;
                PDFPen topPen = GetTopPen();
                double penWidth = topPen != null ? topPen.Width / 2 : 0;
                PDFPen bottomPen = GetBottomPen();
                double bottomPenWidth = bottomPen != null ? bottomPen.Width / 2 : 0;
                PDFPen rightPen = GetRightPen();
                double rightPenWidth = rightPen != null ? rightPen.Width / 2 : 0;
                PDFPen leftPen = GetLeftPen();
                double leftPenWidth = leftPen != null ? leftPen.Width / 2 : 0;

                // The text height only counts when there is text and a font; an empty cell takes
                // the base class height.
                if (_string != null && _string.Length > 0 && _font != null)
                {
                    // Only half of each border pen is added, since a stroke is centred on the
                    // border line. For example, margins of 2 and 2, pens 1 wide and a single-line
                    // font of size 10 give 2 + 2 + 0.5 + 0.5 + 10 = 15.
                    cellHeight = InnerMargins.Top + InnerMargins.Bottom + penWidth + bottomPenWidth;
                    if (_bIsMultiline)
                        cellHeight += PDFTextEngine.GetStringHeight(_string, _font, width - InnerMargins.Left - InnerMargins.Right - leftPenWidth - rightPenWidth, _bForceLongWordsWrap);
                    else
                        cellHeight += _font.Size;
                }
                else
                    cellHeight = base.GetHeight(width);
            }
            return cellHeight;
        }

        /// <summary>
        /// Returns two cells: the first holds what is drawn on the current page and the second
        /// holds what is left for the next one. Both come from the copy constructor and carry this
        /// cell's structure element.
        /// </summary>
        internal override PDFFlowTableCell[] RemoveMenu(double width, double maxHeight)
        {
            PDFFlowTableStringCell newContentElement = null;
            PDFFlowTableStringCell oldContentElement = this;

            //split content 
            if (_bIsMultiline)
            {
                PDFPen topPen = GetTopPen();
                double penWidth = topPen != null ? topPen.Width / 2 : 0;
                PDFPen leftPen = GetLeftPen();
                double leftPenWidth = leftPen != null ? leftPen.Width / 2 : 0;
                PDFPen rightPen = GetRightPen();
                double rightPenWidth = rightPen != null ? rightPen.Width / 2 : 0;
                // Fits text in the area left after the top margin and half the top pen; the bottom
                // margin is not taken off, because that margin is zeroed on the first piece.
                string strCurrentPage = PDFTextEngine.GetStringInBox(_string,
                    _font, width - InnerMargins.Left - InnerMargins.Right - leftPenWidth - rightPenWidth,
                    maxHeight - InnerMargins.Top - penWidth,
                    _bForceLongWordsWrap);
                // The remainder is taken by cutting off as many leading characters as the fitted
                // part has, so the fitted string is used as a prefix of _string.
                if (strCurrentPage != "")
                {
                    newContentElement = new PDFFlowTableStringCell(this);
                    newContentElement._string = strCurrentPage;
                    // The page break falls between the pieces, so the first loses its bottom
                    // margin and the second its top margin.
                    newContentElement.InnerMargins.Bottom = 0;
                    newContentElement.ColSpan = ColSpan;
                    newContentElement.RowSpan = RowSpan;
                    oldContentElement = new PDFFlowTableStringCell(this);
                    oldContentElement._string = _string.Substring(strCurrentPage.Length);
                    oldContentElement.InnerMargins.Top = 0;
                    oldContentElement.ColSpan = ColSpan;
                    oldContentElement.RowSpan = RowSpan;
                }
                else
                {
                    // Nothing fits: an empty placeholder marked with InsertTreeNode stays on this
                    // page and all of the text moves on.
                    newContentElement = new PDFFlowTableStringCell(this);
                    newContentElement._string = "";
                    newContentElement.InnerMargins.Bottom = 0;
                    newContentElement.ColSpan = ColSpan;
                    newContentElement.RowSpan = RowSpan;
                    newContentElement.InsertTreeNode = true;

                    oldContentElement = new PDFFlowTableStringCell(this);
                    oldContentElement.InnerMargins.Top = 0;
                    oldContentElement.ColSpan = ColSpan;
                    oldContentElement.RowSpan = RowSpan;
                }
            }
            else
            {
				//in table, we cannot split a string without spacing
                if (GetHeight(width) < maxHeight && cellHeight > 0) //fits completely in the current page
                {
                    // Single-line text is never split. If the whole cell fits, it stays here and
                    // an empty InsertTreeNode cell goes forward; the cellHeight > 0 test means a
                    // cell with no cached height does not count as fitting.
                    newContentElement = new PDFFlowTableStringCell(this);
                    newContentElement.InnerMargins.Bottom = 0;
                    newContentElement.ColSpan = ColSpan;
                    newContentElement.RowSpan = RowSpan;
                    oldContentElement = new PDFFlowTableStringCell(this);
                    oldContentElement._string = "";
                    oldContentElement.InnerMargins.Top = 0;
                    oldContentElement.ColSpan = ColSpan;
                    oldContentElement.RowSpan = RowSpan;
                    oldContentElement.InsertTreeNode = true;
                }
                else
                {
                    // Otherwise the whole text moves to the next page, leaving an empty
                    // InsertTreeNode cell here.
                    newContentElement = new PDFFlowTableStringCell(this);
                    newContentElement._string = "";
                    newContentElement.InnerMargins.Bottom = 0;
                    newContentElement.ColSpan = ColSpan;
                    newContentElement.RowSpan = RowSpan;
                    newContentElement.InsertTreeNode = true;
                    oldContentElement = new PDFFlowTableStringCell(this);
                    oldContentElement.InnerMargins.Top = 0;
                    oldContentElement.ColSpan = ColSpan;
                    oldContentElement.RowSpan = RowSpan;
                }
            }

            // Both pieces share one structure element, so tagged output still treats the split
            // text as one logical element.
            if (newContentElement != null)
                newContentElement.StructureElement = structureElement;
            if (oldContentElement != null)
                oldContentElement.StructureElement = structureElement;
            return new PDFFlowTableCell[] { newContentElement, oldContentElement };
        }

        /// <summary>
        /// Draws the background, then the borders, then the text inside the inner margins and the
        /// half pen widths.
        /// </summary>
        internal override void SortCommand(PDFCanvas canvas, int nRow, double x, double y, double width, double height)
        {
            BackgroundDraw(canvas, nRow, x, y, width, height);

            PDFPen topPen = GetTopPen();
            double topPenWidth = topPen != null ? topPen.Width / 2 : 0;
            PDFPen rightPen = GetRightPen();
            double rightPenWidth = rightPen != null ? rightPen.Width / 2 : 0;
            PDFPen bottomPen = GetBottomPen();
            double bottomPenWidth = bottomPen != null ? bottomPen.Width / 2 : 0;
            PDFPen leftPen = GetLeftPen();
            double leftPenWidth = leftPen != null ? leftPen.Width / 2 : 0;

            DrawBorders(canvas, topPen, rightPen, bottomPen, leftPen, x, y, width, height);

            // This test must match the one at the end of the method so SaveGraphicsState and
            // RestoreGraphicsState stay paired; the clip box is the cell minus half of each pen.
            if ((_stringOverflowMode == PDFFlowTableStringCellOverflowMode.NoOverflow) && !_bIsMultiline)
            {
                canvas.SaveGraphicsState();
                PDFPath path = new PDFPath();
                path.AddRectangle(x + leftPenWidth, y + topPenWidth, width - leftPenWidth - rightPenWidth, height - topPenWidth - bottomPenWidth);
                canvas.SetClip(path);
            }

            if (_string != null && _font != null && _textColor != null)
            {
                PDFStringAppearanceOptions appOptions = new PDFStringAppearanceOptions();
                appOptions.Brush = _textColor;
                appOptions.Font = _font;
                PDFStringLayoutOptions layoutOptions = new PDFStringLayoutOptions();
                // The text starts at the top left of the inner box; the switches below move the
                // anchor only for single-line text, while multiline text is aligned inside the
                // width and height set below.
                layoutOptions.X = x + InnerMargins.Left + leftPenWidth;//default left-align
                layoutOptions.Y = y + InnerMargins.Top + topPenWidth;//default top-align
                //horizontal align
                PDFGraphicAlign horizontalAlign = GetActualHorizontalAlign(nRow);
                switch (horizontalAlign)
                {
                    case PDFGraphicAlign.Near:
                        layoutOptions.HorizontalAlign = PDFStringHorizontalAlign.Left;
                        break;
                    // Centred single-line text is anchored at the cell's middle, ignoring margins:
                    // x = 100 and width = 80 give X = 140.
                    case PDFGraphicAlign.Center:
                        layoutOptions.HorizontalAlign = PDFStringHorizontalAlign.Center;
                        if (!_bIsMultiline)
                            layoutOptions.X = x + width / 2;
                        break;
                    case PDFGraphicAlign.Far:
                        layoutOptions.HorizontalAlign = PDFStringHorizontalAlign.Right;
                        if (!_bIsMultiline)
                            layoutOptions.X = x + width - InnerMargins.Right - rightPenWidth;
                        break;
                    default: break;
                }
                //vertical align
                PDFGraphicAlign verticalAlign = GetActualVerticalAlign(nRow);
                // Single-line Center and Far anchor on the full cell middle or on the bottom inner
                // edge, which holds the baseline.
                switch (verticalAlign)
                {
                    case PDFGraphicAlign.Near:
                        layoutOptions.VerticalAlign = PDFStringVerticalAlign.Top;
                        // A single line is drawn at a point, whose y is its baseline: one ascent below the top.
                        if (!_bIsMultiline)
                            layoutOptions.Y += _font.DisableLine;
                        break;
                    case PDFGraphicAlign.Center:
                        layoutOptions.VerticalAlign = PDFStringVerticalAlign.Middle;
                        if (!_bIsMultiline)
                            layoutOptions.Y = y + height / 2;
                        break;
                    case PDFGraphicAlign.Far:
                        layoutOptions.VerticalAlign = PDFStringVerticalAlign.Bottom;
                        if (!_bIsMultiline)
                            layoutOptions.Y = y + height - InnerMargins.Bottom - bottomPenWidth;
                        break;
                    default: break;
                }
                // Multiline text is laid out in the inner box, which is the cell minus margins and
                // half pens, so wrapping and alignment happen inside it.
                if (_bIsMultiline)
                {
                    layoutOptions.Width = width - InnerMargins.Left - InnerMargins.Right - leftPenWidth - rightPenWidth;
                    layoutOptions.Height = height - InnerMargins.Top - InnerMargins.Bottom - topPenWidth - bottomPenWidth;
                    layoutOptions.ForceLongWordsWrap = _bForceLongWordsWrap;
                }

				// Each draw of a tagged cell appends a new "P" child; when the cell has no
				// structure element the string is drawn untagged.
				PDFStructureElement stringE = null;
				if (structureElement != null)
				{
					stringE = new PDFStructureElement("P");
					structureElement.AppendChild(stringE);
				}
	
                canvas.DrawString(_string, appOptions, layoutOptions, stringE);
            }

            // Pops the clip pushed above, so later drawing on the canvas is not limited to this
            // cell.
            if ((_stringOverflowMode == PDFFlowTableStringCellOverflowMode.NoOverflow) && !_bIsMultiline)
                canvas.RestoreGraphicsState();
        }
    }
}
