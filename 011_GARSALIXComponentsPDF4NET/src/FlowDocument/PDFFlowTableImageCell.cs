/*
 * Lays out and draws a table cell that holds one image, scaled to fit the cell's width.
 * GetCellHeight adds up half the width of each border pen and lets ComputeContentSize store the
 * image size for the room left between margins and side borders. It then adds the top and bottom
 * margins and halves, caching both results per cell width. TrySplit keeps the image whole, moving
 * it into one of two copies and flagging the other as the empty split part. Create draws bounds,
 * borders and then the image at the stored size, so GetCellHeight must have run first for the
 * cell's width; it also tags the image when the cell has a structure element.
 */
using System;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.LogicalStructure;
using GARSALIX.Components.PDF4NET.Core;
namespace GARSALIX.Components.PDF4NET.FlowDocument
{
    /// <summary>
    /// This class represents a flow table cell that is made up
    /// of image
    /// </summary>
    public class PDFFlowTableImageCell : PDFFlowTableCell
    {
        /// <summary>
        /// Image to draw; when null, Create draws only bounds and borders and ComputeContentSize
        /// keeps the previous size unless both requested dimensions are set.
        /// </summary>
        private PDFImage image;
        /// <summary>
        /// Requested width in points; zero means it is derived from the available width or from the
        /// requested height and the image's proportions.
        /// </summary>
        private double imageWidth;
        /// <summary>
        /// Requested height in points; zero means it is derived from the width and the proportions.
        /// </summary>
        private double imageHeight;
        /// <summary>
        /// Size the image is drawn at, written by ComputeContentSize and read by GetCellHeight and
        /// Create.
        /// </summary>
        private PDFSize size;
        /// <summary>
        /// Cell width the size was last computed for; since it starts at zero, a first call with
        /// width zero leaves the size untouched.
        /// </summary>
        private double computedWidth;

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableImageCell"></see> class
        /// </summary>
        public PDFFlowTableImageCell() : this((PDFImage)null)
        {
        }

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableImageCell"></see> class
        /// with specified <see cref="PDFImage"></see> object
        /// </summary>
        /// <param name="content">the image content</param>
        public PDFFlowTableImageCell(PDFImage content)
        {
            this.image = content;
            // The size is only given real dimensions by ComputeContentSize, which GetCellHeight
            // calls.
            this.size = new PDFSize();
        }

        /// <summary>
        /// Initializes an instance of <see cref="PDFFlowTableImageCell"></see> with
        /// specified source cell
        /// </summary>
        /// <param name="source">the source cell</param>
        public PDFFlowTableImageCell(PDFFlowTableImageCell source)
        {
            // The image reference and requested dimensions are copied.
            this.image = source.image;
            this.imageWidth = source.ImageWidth;
            this.imageHeight = source.imageHeight;
            this.Background = source.Background;
            // A new margins object is built from the source's, which TrySplit relies on when it
            // zeroes a margin on one copy.
            this.InnerMargins = new PDFFlowContentMargins(source.InnerMargins);
            // Borders are copied only when the source has them; otherwise the copy keeps its base
            // default.
            if (source.Borders != null)
            {
                this.Borders = new PDFFlowContentBorders(source.Borders);
                this.BordersOverride = source.BordersOverride;
            }
            this.HorizontalAlign = source.HorizontalAlign;
            // Layout and drawing flags are cleared so the copy is handled as a new cell.
            this.IsLaidOut = false;
            this.VerticalAlign = source.VerticalAlign;
            this.IsDrawn = false;
            // The computed size is copied, but its cache key is not, so the next GetCellHeight
            // with a nonzero width computes it again.
            this.size = new PDFSize(source.size.Width, source.size.Height);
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
                // An image cell always counts as visible, so PDFFlowTableRow.IsInvisible never
                // treats a row holding one as invisible.
                return false;
            }
        }

        /// <summary>
        /// Gets or sets the cell content
        /// </summary>
        public PDFImage Content
        {
            get
            {
                return this.image;
            }
            set
            {
                this.image = value;
            }
        }

        /// <summary>
        /// Gets or sets the width of image in points
        /// </summary>
        public double ImageWidth
        {
            get
            {
                return this.imageWidth;
            }
            set
            {
                // Zero is accepted and means the width is derived.
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException("ImageWidth must be a non-negative value.");
                }
                this.imageWidth = value;
            }
        }

        /// <summary>
        /// Gets or sets the height of the image in points
        /// </summary>
        public double ImageHeight
        {
            get
            {
                return this.imageHeight;
            }
            set
            {
                if (value < 0d)
                {
                    throw new ArgumentOutOfRangeException(@"ImageHeight must be a non-negative value.");
                }
                this.imageHeight = value;
            }
        }

        /// <summary>
        /// Computes the size of image within cell
        /// with respect to the specified restriction
        /// </summary>
        /// <param name="width">the total available cell width</param>
        /// <param name="left">the half width of the left border</param>
        /// <param name="right">the half width of the right border</param>
        private void ComputeContentSize(double width, double left, double right)
        {
            // Recomputes only for a new width; setting Content, ImageWidth or ImageHeight alone
            // does not start a new computation.
            if (width != this.computedWidth)
            {
                this.computedWidth = width;
                // Example: cell width 120, side margins of 4 and 2-point side pens (halves 1) give
                // 120 - 4 - 4 - 1 - 1 = 110.
                double availableWidth = width - this.InnerMargins.Left - this.InnerMargins.Right - left - right;
                // Both dimensions requested: the width is clamped to the room but the height is
                // kept, so a clamped image loses its proportions; no image is needed here.
                if (this.imageWidth > 0d && this.imageHeight > 0d)
                {
                    this.size = new PDFSize(this.imageWidth > availableWidth ? availableWidth : this.imageWidth, this.imageHeight);
                    return;
                }
                if (this.image != null)
                {
                    // Casting both sides keeps the division in floating point; e.g. a 640 by 480
                    // image gives about 1.333.
                    double ratio = (double)this.image.Width / (double)this.image.Height;
                    if (this.imageWidth > 0d)
                    {
                        // Width requested only: clamp it and derive the height; e.g. 200
                        // requested, 110 available and ratio 2 give 110 by 55.
                        this.size = new PDFSize(this.imageWidth > availableWidth ? availableWidth : this.imageWidth, 0d);
                        this.size.Height = this.size.Width / ratio;
                    }
                    else
                    {
                        if (this.imageHeight > 0d)
                        {
                            // Height requested only: derive the width, and if it is too wide clamp
                            // it and derive the height again; e.g. height 80 and ratio 2 give
                            // width 160, which against 110 becomes 110 by 55.
                            this.size = new PDFSize(this.imageHeight * ratio, this.imageHeight);
                            if (this.size.Width > availableWidth)
                            {
                                this.size.Width = availableWidth;
                                this.size.Height = this.size.Width / ratio;
                                return;
                            }
                        }
                        else
                        {
                            // Nothing requested: the image fills the room; e.g. 110 and ratio 2
                            // give 110 by 55.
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
            // The copy constructor does the work; the structure element is not carried over.
            return new PDFFlowTableImageCell(this);
        }

        /// <summary>
        /// Create a clone of the current structure with an empty content
        /// </summary>
        internal override PDFFlowTableCell CloneEmptyClone()
        {
            // The cast succeeds because Clone builds this same type; only the image is removed and
            // the requested dimensions remain.
            PDFFlowTableImageCell emptyClone = this.Clone() as PDFFlowTableImageCell;
            emptyClone.image = null;
            return emptyClone;
        }

        /// <summary>
        /// Gets the cell height based on the given cell width
        /// </summary>
        /// <param name="width">the cell width</param>
        /// <returns>the cell height</returns>
        internal override double GetCellHeight(double width)
        {
            // Cached per width in base-class fields, on top of the separate cache in
            // ComputeContentSize.
            if (this.widthForCellHeight != width)
            {
                this.widthForCellHeight = width;
                this.cellHeight = 0d;
                PDFPen topBorder = this.GetTopBorderPen();
                // A missing pen contributes nothing; a present one contributes half its width.
                double topHalfBorder = (topBorder != null) ? (topBorder.Width / 2d) : 0d;
                PDFPen rightBorder = this.GetRightBorderPen();
                double rightHalfBorder = (rightBorder != null) ? (rightBorder.Width / 2d) : 0d;
                PDFPen bottomBorder = this.GetBottomBorderPen();
                double bottomHalfBorder = (bottomBorder != null) ? (bottomBorder.Width / 2d) : 0d;
                PDFPen leftBorder = this.GetLeftBorderPen();
                double leftHalfBorder = (leftBorder != null) ? (leftBorder.Width / 2d) : 0d;
                // The side halves reduce the width left for the image and so its height.
                this.ComputeContentSize(width, leftHalfBorder, rightHalfBorder);
                // Example: image 55 high, top and bottom margins of 4 and half borders of 1 give
                // 55 + 4 + 4 + 1 + 1 = 65.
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
            // The image is never cut: a cell strictly shorter than the space keeps it in the front
            // part; otherwise, including an exact fit, it all moves to the rear.
            if (this.GetCellHeight(width) < height)
            {
                front = new PDFFlowTableImageCell(this);
                // The joining edge loses its margin: bottom on the front part, top on the rear
                // part.
                front.InnerMargins.Bottom = 0d;
                front.ColSpan = this.ColSpan;
                front.RowSpan = this.RowSpan;
                rear = new PDFFlowTableImageCell(this);
                (rear as PDFFlowTableImageCell).image = null;
                rear.InnerMargins.Top = 0d;
                rear.ColSpan = this.ColSpan;
                rear.RowSpan = this.RowSpan;
                // The rear copy has no image and carries the empty split part flag.
                rear.IsEmptySplitPart = true;
            }
            else
            {
                // Cell does not fit: the front is the empty part and the rear copy holds the whole
                // image and keeps its bottom margin.
                front = new PDFFlowTableImageCell(this);
                (front as PDFFlowTableImageCell).image = null;
                front.InnerMargins.Bottom = 0d;
                front.ColSpan = this.ColSpan;
                front.RowSpan = this.RowSpan;
                front.IsEmptySplitPart = true;
                rear = new PDFFlowTableImageCell(this);
                rear.InnerMargins.Top = 0d;
                rear.ColSpan = this.ColSpan;
                rear.RowSpan = this.RowSpan;
            }
            if (front != null)
            {
                // Both parts share this cell's structure element, since the copy constructor
                // leaves it out.
                front.StructureElement = this.structureElement;
            }
            if (rear != null)
            {
                rear.StructureElement = this.structureElement;
            }
            // Always two non-null cells, front first.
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
            // Bounds and borders are produced first, so the image is painted over them.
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
            if (this.image != null)
            {
                // Near placement: top-left inside the margins and half borders.
                double actualX = x + this.InnerMargins.Left + leftHalfBorder;
                double actualY = y + this.InnerMargins.Top + topHalfBorder;
                PDFGraphicAlign align = this.GetHorizontalAlign(alignment);
                switch (align)
                {
                    case PDFGraphicAlign.Center:
                        // Centring uses the full cell width, not the area inside margins and
                        // borders; e.g. x 0, width 120 and image width 110 give 0 + 60 - 55 = 5.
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
                        // Vertical centring also uses the full height passed in.
                        actualY = y + height / 2d - this.size.Height / 2d;
                        break;

                    case PDFGraphicAlign.Far:
                        actualY = y + height - this.InnerMargins.Bottom - bottomHalfBorder - this.size.Height;
                        break;
                }
                PDFStructureElement logicalElement = null;
                // With a cell structure element, the image's own element is reused if set;
                // otherwise a Figure element is created and a marked section is opened around the
                // drawing.
                if (this.structureElement != null)
                {
                    if (this.image.StructureElement != null)
                    {
                        logicalElement = this.image.StructureElement;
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
                // Uses the size from the last ComputeContentSize run; Create does not compute it.
                graphics.DrawImage(this.image, actualX, actualY, this.size.Width, this.size.Height);
                if (logicalElement != null)
                {
                    // The bounding box attribute is added only when the canvas belongs to a page,
                    // converted to standard coordinates.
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
                    // Closes the section only if it was opened above, when the image had no
                    // element of its own.
                    if (this.image.StructureElement == null)
                    {
                        graphics.EndStructureElement();
                    }
                }
            }
        }
    }
}
