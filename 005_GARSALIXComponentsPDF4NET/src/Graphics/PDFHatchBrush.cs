namespace GARSALIX.Components.PDF4NET.Graphics
{
    /// <summary>
    /// Defines a brush that fills shapes with a hatch pattern.
    /// </summary>
    public class PDFHatchBrush : PDFPatternBrush
    {
        #region Variables

        private PDFHatchBrushStyle style;
        private PDFPen foreColor;
        private PDFBrush backColor;

        #endregion

        #region Constructor

        /// <summary>
        /// Initializes a new instance of the PDFHatchBrush class.
        /// </summary>
        public PDFHatchBrush()
            : this(20, 20)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFHatchBrush class with the specified PDFHatchBrushStyle enumeration.
        /// </summary>
        /// <param name="style">A PDFHatchBrushStyle enumeration that represents the pattern of the PDFHatchBrush.</param>
        public PDFHatchBrush(PDFHatchBrushStyle style)
            : this()
        {
            this.Style = style;
        }

        /// <summary>
        /// Initializes a new instance of the PDFHatchBrush class.
        /// </summary>
        /// <param name="width">The width of a cell containing the hatch pattern.</param>
        /// <param name="height">The height of a cell containing the hatch pattern.</param>
        public PDFHatchBrush(double width, double height)
            : this(width, height, PDFHatchBrushStyle.Cross)
        {
        }

        /// <summary>
        /// Initializes a new instance of the PDFHatchBrush class.
        /// </summary>
        /// <param name="width">The width of a cell containing the hatch pattern.</param>
        /// <param name="height">The height of a cell containing the hatch pattern.</param>
        /// <param name="style">A PDFHatchBrushStyle enumeration that represents the pattern of the PDFHatchBrush.</param>
        public PDFHatchBrush(double width, double height, PDFHatchBrushStyle style)
            : base(new PDFPatternColor(new PDFPatternColorSpace(new PDFColoredTilingPattern(width, height))))
        {
            this.style = style;
            // By default the hatch is drawn with a 1-unit black pen on a transparent background,
            // since a null background skips the background fill.
            this.foreColor = new PDFPen(PDFRgbColor.Black, 1);
            this.backColor = null;

            // The pattern cell is drawn at construction, so a brush is usable with no further
            // calls.
            this.UpdateHatch();
        }

        #endregion

        #region Properties

        /// <summary>
        /// Gets or sets the PDFHatchBrushStyle enumeration that represents the pattern of this PDFHatchBrush.
        /// </summary>
        /// <value>The hatch brush style.</value>
        public PDFHatchBrushStyle Style
        {
            get
            {
                return this.style;
            }

            set
            {
                // The cell is redrawn only when the style really changes; the colour setters below
                // always redraw.
                if (this.style != value)
                {
                    this.style = value;
                    this.UpdateHatch();
                }
            }
        }

        /// <summary>
        /// Gets or sets the color of hatch lines drawn with this PDFHatchBrush.
        /// </summary>
        /// <value>The hatch color.</value>
        public PDFPen HatchColor
        {
            get
            {
                return this.foreColor;
            }

            set
            {
                this.foreColor = value;
                this.UpdateHatch();
            }
        }

        /// <summary>
        /// Gets or sets the color of spaces between the hatch lines drawn by this PDFHatchBrush.
        /// </summary>
        /// <value>The hatch background color.</value>
        /// <remarks>
        /// The background can be set to <code>null</code> to indicate transparency.
        /// </remarks>
        public PDFBrush HatchBackgroundColor
        {
            get
            {
                return this.backColor;
            }

            set
            {
                this.backColor = value;
                this.UpdateHatch();
            }
        }

        /// <summary>
        /// Gets the width of the cells containing the hatch pattern.
        /// </summary>
        /// <value>The width.</value>
        public double Width
        {
            get
            {
                // The cell size is fixed by the tiling pattern made in the constructor, so there
                // is no setter; a different size needs a new brush.
                return ((this.color.ColorSpace as PDFPatternColorSpace).Pattern as PDFColoredTilingPattern).Width;
            }
        }

        /// <summary>
        /// Gets the height of the cells containing the hatch pattern.
        /// </summary>
        /// <value>The height.</value>
        public double Height
        {
            get
            {
                return ((this.color.ColorSpace as PDFPatternColorSpace).Pattern as PDFColoredTilingPattern).Height;
            }
        }

        #endregion

        #region Internal Methods

        /// <summary>
        /// Updates the hatch to the current hatch style.
        /// </summary>
        private void UpdateHatch()
        {
            double width = this.Width;
            double height = this.Height;

            PDFCanvas canvas = ((this.color.ColorSpace as PDFPatternColorSpace).Pattern as PDFColoredTilingPattern).Canvas;
            // The canvas is cleared before each redraw so that a change of style or colour does
            // not stack new marks on the old ones.
            canvas.ResolvePartition();
            canvas.ResolveDisk.AddConnection();

            // fill the background
            if (this.backColor != null)
            {
                // The background goes first so the hatch is painted on top of it.
                canvas.DrawRectangle(this.backColor, 0, 0, width, height);
            }

            // With no hatch pen only the background is drawn, and a cell with neither stays empty.
            if (this.foreColor == null)
            {
                return;
            }

            // render the actual hatch style
            switch (this.style)
            {
                case PDFHatchBrushStyle.Cross:
                    this.RenderCross(canvas, width, height);
                    break;
                case PDFHatchBrushStyle.DiagonalCross:
                    this.RenderDiagonalCross(canvas, width, height);
                    break;
                case PDFHatchBrushStyle.ForwardDiagonal:
                    this.RenderForwardDiagonal(canvas, width, height);
                    break;
                case PDFHatchBrushStyle.BackwardDiagonal:
                    this.RenderBackwardDiagonal(canvas, width, height);
                    break;
                case PDFHatchBrushStyle.Horizontal:
                    this.RenderHorizontal(canvas, width, height);
                    break;
                case PDFHatchBrushStyle.Vertical:
                    this.RenderVertical(canvas, width, height);
                    break;
                case PDFHatchBrushStyle.CheckerBoard:
                    this.RenderCheckerboard(canvas, width, height);
                    break;
                case PDFHatchBrushStyle.LargeDiamond:
                    this.RenderDiamond(canvas, 0, 0, width, height);
                    break;
                case PDFHatchBrushStyle.SmallDiamond:
                    // The small shapes use half the cell, centred: a 20 by 20 cell gives a 10 by
                    // 10 shape at offset 5, 5.
                    this.RenderDiamond(canvas, width / 4, height / 4, width / 2, height / 2);
                    break;
                case PDFHatchBrushStyle.LargeDisc:
                    this.RenderDisc(canvas, 0, 0, width, height);
                    break;
                case PDFHatchBrushStyle.SmallDisc:
                    this.RenderDisc(canvas, width / 4, height / 4, width / 2, height / 2);
                    break;
                case PDFHatchBrushStyle.LargeCircle:
                    this.RenderCircle(canvas, 0, 0, width, height);
                    break;
                case PDFHatchBrushStyle.SmallCircle:
                    this.RenderCircle(canvas, width / 4, height / 4, width / 2, height / 2);
                    break;
            }
        }

        private void RenderCross(PDFCanvas canvas, double width, double height)
        {
            canvas.DrawLine(this.foreColor, width / 2, 0, width / 2, height);
            canvas.DrawLine(this.foreColor, 0, height / 2, width, height / 2);
        }

        private void RenderDiagonalCross(PDFCanvas canvas, double width, double height)
        {
            canvas.DrawLine(this.foreColor, 0, 0, width, height);
            canvas.DrawLine(this.foreColor, 0, height, width, 0);
        }

        private void RenderForwardDiagonal(PDFCanvas canvas, double width, double height)
        {
            // Three parallel lines are drawn, each running off the cell: the middle one spans the
            // cell corner to corner, and the outer two cover the corners so the stripes meet
            // across tile edges and leave no gaps there.
            canvas.DrawLine(this.foreColor, -width, height, width, -height);
            canvas.DrawLine(this.foreColor, 0, height, width, 0);
            canvas.DrawLine(this.foreColor, 0, 2 * height, 2 * width, 0);
        }

        private void RenderBackwardDiagonal(PDFCanvas canvas, double width, double height)
        {
            // Mirror of the forward diagonal: the outer lines run past the cell so that stripes
            // join up between neighbouring tiles.
            canvas.DrawLine(this.foreColor, -width, 0, width, 2 * height);
            canvas.DrawLine(this.foreColor, 0, 0, width, height);
            canvas.DrawLine(this.foreColor, 0, -height, 2 * width, height);
        }

        private void RenderHorizontal(PDFCanvas canvas, double width, double height)
        {
            canvas.DrawLine(this.foreColor, 0, height / 2, width, height / 2);
        }

        private void RenderVertical(PDFCanvas canvas, double width, double height)
        {
            canvas.DrawLine(this.foreColor, width / 2, 0, width / 2, height);
        }

        private void RenderCheckerboard(PDFCanvas canvas, double width, double height)
        {
            PDFBrush brush;

            // create a new brush
            PDFPatternColor patternColor = this.foreColor.Color as PDFPatternColor;
            if (patternColor != null)
            {
                // pattern color => need pattern brush
                brush = new PDFPatternBrush(patternColor);
            }
            else
            {
                brush = new PDFBrush(this.foreColor.Color);
            }

            // render the rectangles
            canvas.DrawRectangle(brush, 0, 0, width / 2, height / 2);
            canvas.DrawRectangle(brush, width / 2, height / 2, width / 2, height / 2);
        }

        private void RenderDiamond(PDFCanvas canvas, double ulx, double uly, double width, double height)
        {
            PDFBrush brush;

            // create a new brush
            PDFPatternColor patternColor = this.foreColor.Color as PDFPatternColor;
            if (patternColor != null)
            {
                // pattern color => need pattern brush
                brush = new PDFPatternBrush(patternColor);
            }
            else
            {
                brush = new PDFBrush(this.foreColor.Color);
            }

            // create the diamond path
            PDFPath path = new PDFPath();
            // The diamond joins the midpoints of the bounding box's sides, starting on the left
            // edge.
            path.StartSubpath(ulx, uly + height / 2);
            path.AddLineTo(ulx + width / 2, uly);
            path.AddLineTo(ulx + width, uly + height / 2);
            path.AddLineTo(ulx + width / 2, uly + height);
            path.CloseSubpath();

            // render the path
            canvas.DrawPath(brush, path);
        }

        private void RenderDisc(PDFCanvas canvas, double ulx, double uly, double width, double height)
        {
            PDFBrush brush;

            // create a new brush
            PDFPatternColor patternColor = this.foreColor.Color as PDFPatternColor;
            if (patternColor != null)
            {
                // pattern color => need pattern brush
                brush = new PDFPatternBrush(patternColor);
            }
            else
            {
                brush = new PDFBrush(this.foreColor.Color);
            }

            // render the ellipse
            canvas.DrawEllipse(brush, ulx, uly, width, height);
        }

        private void RenderCircle(PDFCanvas canvas, double ulx, double uly, double width, double height)
        {
            // render the ellipse
            canvas.DrawEllipse(this.foreColor, ulx, uly, width, height);
        }

        #endregion
    }
}
