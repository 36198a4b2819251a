/*
 * Lays out and draws a table cell that holds one form XObject, scaled to fit the cell's width.
 * GetCellHeight works out half the width of each border pen and passes the side halves to
 * ComputeContentSize, which fills the size field. It then adds the margins and the top and bottom
 * halves, and both steps cache their result per cell width. TrySplit never cuts the content: it
 * puts all of it in one of two copies and flags the other as the empty split part. Create draws
 * bounds, borders and then the XObject at the stored size, so GetCellHeight must already have run
 * for the cell's width; it also tags the drawing when the cell has a structure element.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /// <summary>
    /// This class represents a flow table cell that is made up
    /// of form XObject
    /// </summary>
    public class PDFFlowTableFormXObjectCell : PDFFlowTableCell
    {

        /// <summary>
        /// Object to draw; may be null, in which case Create draws only bounds and borders and
        /// ComputeContentSize keeps the previous size unless both requested dimensions are set.
        /// </summary>
        private PDFFormXObject content;
        /// <summary>
        /// Requested width in points; zero means it is derived from the available width or from the
        /// requested height and the aspect ratio.
        /// </summary>
        private double formXObjectWidth;
        /// <summary>
        /// Requested height in points; zero means it is derived from the width and the aspect
        /// ratio.
        /// </summary>
        private double formXObjectHeight;
        /// <summary>
        /// Size the content is drawn at, written by ComputeContentSize and read by GetCellHeight
        /// and Create.
        /// </summary>
        private PDFSize size;
        /// <summary>
        /// Cell width the size was last computed for; with its starting value of zero, a first call
        /// with width zero computes nothing.
        /// </summary>
        private double computedWidth;

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableFormXObjectCell"></see> class
        /// </summary>
        public PDFFlowTableFormXObjectCell() : this((PDFFormXObject)null)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableFormXObjectCell"></see> class
        /// with specified <see cref="PDFFormXObject"></see> object
        /// </summary>
        /// <param name="content">the form XObject content</param>
        public PDFFlowTableFormXObjectCell(PDFFormXObject content)
        {
            // Size gets its real value only from ComputeContentSize, reached through
            // GetCellHeight.
            this.content = content;
            this.size = new PDFSize();
        }

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableFormXObjectCell"></see> with
        /// specified source cell
        /// </summary>
        /// <param name="source">the source cell</param>
        public PDFFlowTableFormXObjectCell(PDFFlowTableFormXObjectCell source)
        {
            // The content reference and the requested dimensions are copied, but the computed size
            // and its cache key are not, so the copy computes its size again.
            this.content = source.content;
            this.formXObjectWidth = source.formXObjectWidth;
            this.formXObjectHeight = source.formXObjectHeight;
            this.Background = source.Background;
            // The copy gets a new margins object built from the source's, which TrySplit relies on
            // when it zeroes one margin of a copy.
            this.InnerMargins = new PDFFlowContentMargins(source.InnerMargins);
            // Borders are copied only when the source has them; otherwise the copy keeps what its
            // base constructor set.
            if (source.Borders != null)
            {
                this.Borders = new PDFFlowContentBorders(source.Borders);
                this.BordersOverride = source.BordersOverride;
            }
            this.HorizontalAlign = source.HorizontalAlign;
            // Layout and drawing flags are cleared so the copy is laid out and drawn as a new
            // cell.
            this.IsLaidOut = false;
            this.VerticalAlign = source.VerticalAlign;
            this.IsDrawn = false;
            this.size = new PDFSize();
            this.ColSpan = source.ColSpan;
            this.RowSpan = source.RowSpan;
        }

        /// <summary>
        /// Gets a value indicating whether the current cell is invisible
        /// </summary>
        internal override bool IsInvisible
        {
            get
            {
                // This cell always counts as visible, so PDFFlowTableRow.IsInvisible never reports
                // a row holding one as invisible.
                return false;
            }
        }


        /// <summary>
        /// Gets or sets the cell content
        /// </summary>
        public PDFFormXObject Content
        {
            get
            {
                return this.content;
            }
            set
            {
                this.content = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of form XObject in points
        /// </summary>
        public double FormXObjectWidth
        {
            get
            {
                return this.formXObjectWidth;
            }
            set
            {
                // Zero is accepted and means the width is derived in ComputeContentSize.
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("FormXObjectWidth must be a non-negative value.");
                }
                this.formXObjectWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the form XObject in points
        /// </summary>
        public double FormXObjectHeight
        {
            get
            {
                return this.formXObjectHeight;
            }
            set
            {
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("FormXObjectHeight must be a non-negative value.");
                }
                this.formXObjectHeight = value;
            }
        }

        /// <summary>
        /// Computes the size of form XObject within cell
        /// with respect to the specified restriction
        /// </summary>
        /// <param name="width">the total available cell width</param>
        /// <param name="left">the half width of the left border</param>
        /// <param name="right">the half width of the right border</param>
        private void ComputeContentSize(double width, double left, double right)
        {
            // Recomputes only when the width differs from the last one; changing Content,
            // FormXObjectWidth or FormXObjectHeight alone does not start a new computation.
            if (width != this.computedWidth)
            {
                this.computedWidth = width;
                // Example: width 100, side margins of 5 and 1-point side pens (halves 0.5) give
                // 100 - 5 - 5 - 0.5 - 0.5 = 89.
                double availableWidth = width - this.InnerMargins.Left - this.InnerMargins.Right - left - right;
                // With both dimensions requested, only the width is clamped to the available room
                // and the height is kept, so clamping changes the proportions; this case needs no
                // content.
                if (this.formXObjectWidth > 0d && this.formXObjectHeight > 0d)
                {
                    this.size = new PDFSize(this.formXObjectWidth > availableWidth ? availableWidth : this.formXObjectWidth, this.formXObjectHeight);
                    return;
                }
                if (this.content != null)
                {
                    // Aspect ratio of the content; e.g. a 200 by 100 XObject gives 2.
                    double ratio = this.content.Width / (double)this.content.Height;
                    if (this.formXObjectWidth > 0d)
                    {
                        // Width requested only: clamp it, then derive the height; e.g. 120
                        // requested, 89 available and ratio 2 give 89 by 44.5.
                        this.size = new PDFSize(this.formXObjectWidth > availableWidth ? availableWidth : this.formXObjectWidth, 0d);
                        this.size.Height = this.size.Width / ratio;
                    }
                    else
                    {
                        if (this.formXObjectHeight > 0d)
                        {
                            // Height requested only: derive the width, and if it is too wide clamp
                            // it and derive the height again; e.g. height 60 and ratio 2 give
                            // width 120, which against 89 becomes 89 by 44.5.
                            this.size = new PDFSize(this.formXObjectHeight * ratio, this.formXObjectHeight);
                            if (this.size.Width > availableWidth)
                            {
                                this.size.Width = availableWidth;
                                this.size.Height = this.size.Width / ratio;
                                return;
                            }
                        }
                        else
                        {
                            // Nothing requested: fill the available width; e.g. 89 and ratio 2
                            // give 89 by 44.5.
                            this.size = new PDFSize(availableWidth, availableWidth / ratio);
                        }
                    }
                }
                return;
            }
        }

        /// <summary>
        /// Create a clone of the current structure
        /// </summary>
        /// <remarks>Not all fields are cloned.</remarks>
        internal override PDFFlowTableCell Clone()
        {
            // The structure element and the computed size are not carried into the copy.
            return new PDFFlowTableFormXObjectCell(this);
        }

        /// <summary>
        /// Create a clone of the current structure with an empty content
        /// </summary>
        internal override PDFFlowTableCell CloneEmptyClone()
        {
            // The cast succeeds because Clone builds this same type; only the content is cleared,
            // and the requested dimensions stay.
            PDFFlowTableFormXObjectCell emptyClone = this.Clone() as PDFFlowTableFormXObjectCell;
            emptyClone.content = null;
            return emptyClone;
        }

        /// <summary>
        /// Gets the cell height based on the given cell width
        /// </summary>
        /// <param name="width">the cell width</param>
        /// <returns>the cell height</returns>
        internal override double GetCellHeight(double width)
        {
            // The result is cached per width in the base-class fields, next to the separate cache
            // in ComputeContentSize.
            if (this.widthForCellHeight != width)
            {
                this.widthForCellHeight = width;
                this.cellHeight = 0d;
                PDFPen topBorder = this.GetTopBorderPen();
                // A missing pen adds nothing; a present one adds half its width.
                double topHalfBorder = topBorder != null ? topBorder.Width / 2d : 0d;
                PDFPen rightBorder = this.GetRightBorderPen();
                double rightHalfBorder = rightBorder != null ? rightBorder.Width / 2d : 0d;
                PDFPen bottomBorder = this.GetBottomBorderPen();
                double bottomHalfBorder = bottomBorder != null ? bottomBorder.Width / 2d : 0d;
                PDFPen leftBorder = this.GetLeftBorderPen();
                double leftHalfBorder = leftBorder != null ? leftBorder.Width / 2d : 0d;
                // The side halves narrow the room for the content, which in turn sets its height.
                this.ComputeContentSize(width, leftHalfBorder, rightHalfBorder);
                // Example: content 44.5 high, top and bottom margins of 5 and half borders of 0.5
                // give 44.5 + 5 + 5 + 0.5 + 0.5 = 55.5.
                this.cellHeight = this.size.Height + this.InnerMargins.Top + this.InnerMargins.Bottom + topHalfBorder + bottomHalfBorder;
            }
            return this.cellHeight;
        }

        /// <summary>
        /// Trys to split this table cell into two cells based on the
        /// specified width and height
        /// </summary>
        /// <param name="width">the cell width</param>
        /// <param name="height">the available height</param>
        /// <returns>an array cell contains the split result</returns>
        internal override PDFFlowTableCell[] TrySplit(double width, double height)
        {
            PDFFlowTableCell front = null;
            PDFFlowTableCell rear = this;
            // The content is never divided: if the whole cell is strictly shorter than the space
            // it stays in the front part; otherwise, even when it is exactly as tall, all of it
            // moves to the rear.
            if (this.GetCellHeight(width) < height)
            {
                front = new PDFFlowTableFormXObjectCell(this);
                // The edge shared by the two parts gets no margin: front drops its bottom margin
                // and rear its top margin.
                front.InnerMargins.Bottom = 0d;
                front.ColSpan = this.ColSpan;
                front.RowSpan = this.RowSpan;
                rear = new PDFFlowTableFormXObjectCell(this);
                (rear as PDFFlowTableFormXObjectCell).content = null;
                rear.InnerMargins.Top = 0d;
                rear.ColSpan = this.ColSpan;
                rear.RowSpan = this.RowSpan;
                // The rear copy holds no content and is flagged as the empty split part.
                rear.IsEmptySplitPart = true;
            }
            else
            {
                // Cell does not fit: the front becomes the empty part and the rear copy keeps the
                // whole content and its bottom margin.
                front = new PDFFlowTableFormXObjectCell(this);
                (front as PDFFlowTableFormXObjectCell).content = null;
                front.InnerMargins.Bottom = 0d;
                front.ColSpan = this.ColSpan;
                front.RowSpan = this.RowSpan;
                front.IsEmptySplitPart = true;
                rear = new PDFFlowTableFormXObjectCell(this);
                rear.InnerMargins.Top = 0d;
                rear.ColSpan = this.ColSpan;
                rear.RowSpan = this.RowSpan;
            }
            if (front != null)
            {
                // Both parts attach to this cell's structure element, because the copy constructor
                // does not copy it.
                front.StructureElement = this.structureElement;
            }
            if (rear != null)
            {
                rear.StructureElement = this.structureElement;
            }
            // The array always holds two non-null cells, front first.
            return new PDFFlowTableCell[] { front, rear };
        }

        /// <summary>
        /// Creates the current cell based on the specified position
        /// restrictions
        /// </summary>
        /// <param name="graphics">the graphics where to draw</param>
        /// <param name="alignment">the table align </param>
        /// <param name="x">the starting x-coord in page</param>
        /// <param name="y">the starting y-coord in page</param>
        /// <param name="width">the available width</param>
        /// <param name="height">the available height</param>
        internal override void Create(PDFCanvas graphics, int alignment, double x, double y, double width, double height)
        {
            // Bounds and borders come before the content, so the content is painted over them.
            this.CreateBound(graphics, alignment, x, y, width, height);
            PDFPen topBorder = this.GetTopBorderPen();
            double topHalfBorder = (topBorder != null) ? (topBorder.Width / 2d) : 0d;
            PDFPen rightBorder = this.GetRightBorderPen();
            double rightHalfBorder = (rightBorder != null) ? (rightBorder.Width / 2d) : 0d;
            PDFPen bottomBorder = this.GetBottomBorderPen();
            double bottomHalfBorder = (bottomBorder != null) ? (bottomBorder.Width / 2d) : 0d;
            PDFPen leftBorder = this.GetLeftBorderPen();
            double leftHalfBorder = (leftBorder != null) ? (leftBorder.Width / 2d) : 0d;
            this.DrawBorders(graphics, topBorder, rightBorder, bottomBorder, leftBorder, x, y, width, height);
            if (this.content != null)
            {
                // Near placement: top-left inside the margins and half borders.
                double actualX = x + this.InnerMargins.Left + leftHalfBorder;
                double actualY = y + this.InnerMargins.Top + topHalfBorder;
                PDFGraphicAlign align = this.GetHorizontalAlign(alignment);
                switch (align)
                {
                    case PDFGraphicAlign.Center:
                        // Centring uses the full cell width and ignores margins and borders; e.g.
                        // x 10, width 100 and content width 40 give 10 + 50 - 20 = 40.
                        actualX = x + width / 2d - this.size.Width / 2d;
                        break;

                    case PDFGraphicAlign.Far:
                        // Far alignment puts the right edge inside the right margin and half
                        // border.
                        actualX = x + width - this.InnerMargins.Right - rightHalfBorder - this.size.Width;
                        break;
                }
                PDFGraphicAlign verAlign = this.GetVerticalAlign(alignment);
                switch (verAlign)
                {
                    case PDFGraphicAlign.Center:
                        // Vertical centring likewise uses the full height passed in, ignoring
                        // margins and borders.
                        actualY = y + height / 2d - this.size.Height / 2d;
                        break;

                    case PDFGraphicAlign.Far:
                        actualY = y + height - this.InnerMargins.Bottom - bottomHalfBorder - this.size.Height;
                        break;
                }
                // Tagging happens only when the cell has a structure element; the content's own
                // element is reused if set, otherwise a Figure element is made and a marked
                // section opened around the drawing.
                PDFStructureElement logicalElement = null;
                if (this.structureElement != null)
                {
                    if (this.content.StructureElement != null)
                    {
                        logicalElement = this.content.StructureElement;
                    }
                    else
                    {
                        logicalElement = new PDFStructureElement("Figure");
                        logicalElement.ActualText = "Image";
                        logicalElement.AlternateDescription = "Image";
                        graphics.BeginStructureElement(logicalElement);
                    }
                    this.structureElement.AppendChild(logicalElement);
                }
                // Draws at the size from the last ComputeContentSize run; Create never computes it
                // itself.
                graphics.DrawFormXObject(this.content, actualX, actualY, this.size.Width, this.size.Height);
                if (logicalElement != null)
                {
                    // The bounding box attribute is added only when drawing on a page, converted
                    // from display to standard coordinates.
                    PDFPage page = graphics.Owner as PDFPage;
                    if (page != null)
                    {
                        PDFStandardRectangle rect = page.ConvertDisplayRectangleToStandardRectangle(new PDFDisplayRectangle(actualX, actualY, this.size.Width, this.size.Height));
                        PDFStructureElementAttribute attr = new PDFStructureElementAttribute();
                        attr.CosDictionary[PDFNames.BBox] = rect.CosArray;
                        if (logicalElement.Attributes == null)
                        {
                            logicalElement.Attributes = new PDFStructureElementAttributeCollection();
                        }
                        logicalElement.Attributes.Add(attr);
                    }
                    // The section is closed only when it was opened above, that is when the
                    // content had no structure element.
                    if (this.content.StructureElement == null)
                    {
                        graphics.EndStructureElement();
                    }
                }
            }
        }
    }
}
