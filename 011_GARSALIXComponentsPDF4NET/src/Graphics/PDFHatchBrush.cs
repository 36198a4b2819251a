using GARSALIX.Components.PDF4NET.Geometry;

namespace GARSALIX.Components.PDF4NET.Graphics
{

	/// <summary>
	/// Represents a colored tiling brush with specified hatch shape.
	/// </summary>
	public class PDFHatchBrush : PDFPatternBrush
	{
		private PDFHatchBrushStyle hatchStyle;
		private PDFPen hatchColor;
		private PDFBrush hatchBackgroundColor;

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFHatchBrush"/> class.
		/// </summary>
		public PDFHatchBrush():this(20, 20)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFHatchBrush"/> class.
		/// </summary>
		/// <param name="style">The style.</param>
		public PDFHatchBrush(PDFHatchBrushStyle style):this()
		{
			this.Style = style;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFHatchBrush"/> class.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		public PDFHatchBrush(double width, double height):this(width, height, PDFHatchBrushStyle.Cross)
		{
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PDFHatchBrush"/> class.
		/// </summary>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		/// <param name="style">The style.</param>
		public PDFHatchBrush(double width, double height, PDFHatchBrushStyle style) : base(new PDFPatternColor(new PDFPatternColorSpace(new PDFColoredTilingPattern(width, height))))
		{
			this.hatchStyle = style;
			this.hatchColor = new PDFPen(PDFRgbColor.Black, 1.0);
			this.hatchBackgroundColor = null;
			this.RedrawPattern();
		}

		/// <summary>
		/// Gets or sets the style.
		/// </summary>
		/// <value>The style.</value>
		public PDFHatchBrushStyle Style
		{
			get
			{
				return this.hatchStyle;
			}
			set
			{
				if (this.hatchStyle != value)
				{
					this.hatchStyle = value;
					this.RedrawPattern();
				}
			}
		}

		/// <summary>
		/// Gets or sets the hatch color.
		/// </summary>
		/// <value>The hatch color.</value>
		public PDFPen HatchColor
		{
			get
			{
				return this.hatchColor;
			}
			set
			{
				this.hatchColor = value;
				this.RedrawPattern();
			}
		}

		/// <summary>
		/// Gets or sets the hatch background color.
		/// </summary>
		/// <value>The hatch background color.</value>
		public PDFBrush HatchBackgroundColor
		{
			get
			{
				return this.hatchBackgroundColor;
			}
			set
			{
				this.hatchBackgroundColor = value;
				this.RedrawPattern();
			}
		}

		/// <summary>
		/// Gets the width.
		/// </summary>
		/// <value>The width.</value>
		public double Width
		{
			get
			{
				return ((this.color.ColorSpace as PDFPatternColorSpace).Pattern as PDFColoredTilingPattern).Width;
			}
		}

		/// <summary>
		/// Gets the height.
		/// </summary>
		/// <value>The height.</value>
		public double Height
		{
			get
			{
				return ((this.color.ColorSpace as PDFPatternColorSpace).Pattern as PDFColoredTilingPattern).Height;
			}
		}

		/// <summary>
		/// Rebuilds the tile from scratch on every change of style, pen or background, so the tile
		/// only ever holds the latest settings. The background goes first so the hatch is drawn
		/// over it.
		/// </summary>
		private void RedrawPattern()
		{
			double width = this.Width;
			double height = this.Height;

			PDFCanvas canvas = ((this.color.ColorSpace as PDFPatternColorSpace).Pattern as PDFColoredTilingPattern).Canvas;

			// The canvas is reset here before drawing; without it each redraw would stack on the
			// strokes of the previous one.
			canvas.ShowPane();

			canvas.FindProject.RemoveWindow();

			// A null background leaves the tile unfilled, so whatever lies under the filled area
			// shows between the hatch lines.
			if(this.hatchBackgroundColor!=null)
				canvas.DrawRectangle(this.hatchBackgroundColor, 0, 0, width, height);
			// A null pen draws no hatch at all, only the background if one is set. Styles without
			// a case below also draw nothing.
			if (this.hatchColor != null)
			{
				switch (this.hatchStyle)
				{
					case PDFHatchBrushStyle.Cross:
						this.DrawCross(canvas, width, height);
						break;

					case PDFHatchBrushStyle.DiagonalCross:
						this.DrawDiagonalCross(canvas, width, height);
						break;

					case PDFHatchBrushStyle.ForwardDiagonal:
						this.DrawForwardDiagonal(canvas, width, height);
						break;

					case PDFHatchBrushStyle.BackwardDiagonal:
						this.DrawBackwardDiagonal(canvas, width, height);
						break;

					case PDFHatchBrushStyle.Horizontal:
						this.DrawHorizontal(canvas, width, height);
						break;

					case PDFHatchBrushStyle.Vertical:
						this.DrawVertical(canvas, width, height);
						break;

					case PDFHatchBrushStyle.CheckerBoard:
						this.DrawCheckerBoard(canvas, width, height);
						break;

					case PDFHatchBrushStyle.LargeDiamond:
						this.DrawDiamond(canvas, 0, 0, width, height);
						break;

					case PDFHatchBrushStyle.SmallDiamond:
						// The small shapes take the middle half of the tile. For a 20 x 20 tile
						// they span 5..15 on both axes, which leaves a 10-unit gap between
						// neighbouring tiles.
						this.DrawDiamond(canvas, width / 4, height / 4, width / 2, height / 2);
						break;

					case PDFHatchBrushStyle.LargeDisc:
						this.DrawDisc(canvas, 0, 0, width, height);
						break;

					case PDFHatchBrushStyle.SmallDisc:
						this.DrawDisc(canvas, width / 4, height / 4, width / 2, height / 2);
						break;

					case PDFHatchBrushStyle.LargeCircle:
						this.DrawCircle(canvas, 0, 0, width, height);
						break;

					case PDFHatchBrushStyle.SmallCircle:
						this.DrawCircle(canvas, width / 4, height / 4, width / 2, height / 2);
						break;
				}
			}
		}

		/// <summary>
		/// Draws the cross.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawCross(PDFCanvas canvas, double width, double height)
		{
			canvas.DrawLine(this.hatchColor, width / 2, 0, width / 2, height);
			canvas.DrawLine(this.hatchColor, 0, height / 2, width, height / 2);
		}

		/// <summary>
		/// Draws the diagonal cross.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawDiagonalCross(PDFCanvas canvas, double width, double height)
		{
			canvas.DrawLine(this.hatchColor, 0, 0, width, height);
			canvas.DrawLine(this.hatchColor, 0, height, width, 0);
		}

		/// <summary>
		/// Draws the forward diagonal.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawForwardDiagonal(PDFCanvas canvas, double width, double height)
		{
			// Three parallel lines are drawn, not one. The two outer lines pass beyond the tile
			// edges so that at the tile corners the stroke width is still covered when tiles meet
			// and the diagonal looks continuous. For a 20 x 20 tile the lines run
			// (-20,20)-(20,-20), (0,20)-(20,0) and (0,40)-(40,0).
			canvas.DrawLine(this.hatchColor, -width, height, width, -height);
			canvas.DrawLine(this.hatchColor, 0, height, width, 0);
			canvas.DrawLine(this.hatchColor, 0, 2*height, 2*width, 0);
		}

		/// <summary>
		/// Draws the backward diagonal.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawBackwardDiagonal(PDFCanvas canvas, double width, double height)
		{
			// This mirrors the forward diagonal: the two outer lines lie outside the tile on
			// purpose so the stroke joins cleanly across tile boundaries.
			canvas.DrawLine(this.hatchColor, -width, 0, width, 2 * height);
			canvas.DrawLine(this.hatchColor, 0, 0, width, height);
			canvas.DrawLine(this.hatchColor, 0, -height, 2*width, height);
		}

		/// <summary>
		/// Draws the horizontal hatch.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawHorizontal(PDFCanvas canvas, double width, double height)
		{
			canvas.DrawLine(this.hatchColor, 0, height / 2, width, height / 2);
		}

		/// <summary>
		/// Draws the vertical hatch.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawVertical(PDFCanvas canvas, double width, double height)
		{
			canvas.DrawLine(this.hatchColor, width / 2, 0, width / 2, height);
		}

		/// <summary>
		/// Draws the checker board.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawCheckerBoard(PDFCanvas canvas, double width, double height)
		{
			PDFBrush brush = null;
			// A filled shape needs a brush, but only the pen colour is set. A pattern colour has
			// to go through a pattern brush, and any other colour goes through a plain brush.
			PDFPatternColor patternColor = this.hatchColor.Color as PDFPatternColor;
			if (patternColor != null)
				brush = new PDFPatternBrush(patternColor);
			else
				brush = new PDFBrush(this.hatchColor.Color);

			// Fills two opposite quarters, bottom-left and top-right in tile space. Repeating the
			// tile then gives an alternating board whose squares are half the tile size.
			canvas.DrawRectangle(brush, 0, 0, width / 2, height / 2);
			canvas.DrawRectangle(brush, width / 2, height / 2, width / 2, height / 2);
		}

		/// <summary>
		/// Draws the diamond.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawDiamond(PDFCanvas canvas, double x, double y, double width, double height)
		{
			PDFBrush brush = null;
			PDFPatternColor patternColor = this.hatchColor.Color as PDFPatternColor;
			if (patternColor != null)
				brush = new PDFPatternBrush(patternColor);
			else
				brush = new PDFBrush(this.hatchColor.Color);

			PDFPath path = new PDFPath();
			// The diamond's corners sit at the midpoints of the four sides of the x, y, width,
			// height box.
			path.StartSubpath(x, y + height/2);
			path.AddLineTo(x+width/2, y);
			path.AddLineTo(x+width, y + height / 2);
			path.AddLineTo(x + width / 2, y + height);
			path.CloseSubpath();
			canvas.DrawPath(brush, path);
		}

		/// <summary>
		/// Draws the disc.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawDisc(PDFCanvas canvas, double x, double y, double width, double height)
		{
			PDFBrush brush = null;
			PDFPatternColor patternColor = this.hatchColor.Color as PDFPatternColor;
			if (patternColor != null)
				brush = new PDFPatternBrush(patternColor);
			else
				brush = new PDFBrush(this.hatchColor.Color);
			canvas.DrawEllipse(brush, x, y, width, height);
		}

		/// <summary>
		/// Draws the circle.
		/// </summary>
		/// <param name="canvas">The canvas.</param>
		/// <param name="x">The x.</param>
		/// <param name="y">The y.</param>
		/// <param name="width">The width.</param>
		/// <param name="height">The height.</param>
		private void DrawCircle(PDFCanvas canvas, double x, double y, double width, double height)
		{
			// Only the outline is stroked with the hatch pen. The filled version is DrawDisc.
			canvas.DrawEllipse(this.hatchColor, x, y, width, height);
		}
	
	}
}
