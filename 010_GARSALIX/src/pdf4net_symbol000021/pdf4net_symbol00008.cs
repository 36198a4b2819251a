namespace pdf4net_symbol000021
{
	using GARSALIX.Components.PDF4NET;
	using GARSALIX.Components.PDF4NET.Graphics;
	using GARSALIX.Components.PDF4NET.Graphics.Shapes;

	/// <summary>
	/// Helper that draws lines, filled rectangles and aligned text on the assigned canvas; Canvas
	/// must be set before any drawing call.
	/// </summary>
	internal class pdf4net_symbol00008
	{
		private PDFBasicCanvas canvas;

		public pdf4net_symbol00008()
		{

		}

		/// <summary>
		/// Gets or sets the parent canvas.
		/// </summary>
		/// <value>The parent canvas.</value>
		public PDFBasicCanvas Canvas
		{
			get
			{
				return canvas;
			}
			set
			{
				canvas = value;
			}
		}
		/// <summary>
		/// Draws a line.
		/// </summary>
		/// <param name="x1">X coordinate of the first point.</param>
		/// <param name="y1">Y coordinate of the first point.</param>
		/// <param name="x2">X coordinate of the second point.</param>
		/// <param name="y2">Y coordinate of the second point.</param>
		/// <param name="color">Line color.</param>
		public void DrawLine(float x1, float y1, float x2, float y2, PDFColor color)
		{
			// Lines are always drawn with a fixed 0.3 pen width, whatever the caller wants.
			PDFPen pen = new PDFPen(color, 0.3f);

			canvas.DrawLine(pen, x1, y1, x2, y2);
		}
		/// <summary>
		/// Draws a frame and fills its with color.
		/// </summary>
		/// <param name="x">X coordinate.</param>
		/// <param name="y">Y coordinate.</param>
		/// <param name="cx">Width.</param>
		/// <param name="cy">Height.</param>
		/// <param name="frameColor">Frame color.</param>
		public void FillRectangle(float x, float y, float cx, float cy, PDFColor frameColor)
		{
			// A zero width draws nothing; a zero height or a negative width still reaches the
			// canvas.
			if (cx == 0)
				return;

			PDFBrush brush = new PDFBrush(frameColor);

			canvas.DrawRectangle2(brush, x, y, cx, cy);
		}
		/// <summary>
		/// Draws a text.
		/// </summary>
		/// <param name="text">Text string.</param>
		/// <param name="font">Text font.</param>
		/// <param name="x">X coordinate.</param>
		/// <param name="y">Y coordinate.</param>
		/// <param name="cx">Logical text area width.</param>
		/// <param name="cy">Logical text area height.</param>
		/// <param name="textWidth">Width of the text background.</param>
		/// <param name="textAlign">The text align constant.</param>
		/// <param name="textColor">Text color.</param>
		/// <param name="backColor">Background color, or null for none.</param>
		public void DrawText(string text, PDFFont font, float x, float y, float cx, float cy, float textWidth, TextAlign textAlign, PDFColor textColor, PDFColor backColor)
		{
			PDFBrush textBrush = new PDFBrush(textColor);
			PDFBrush backBrush = null;

			if (backColor != null)
				backBrush = new PDFBrush(backColor);

			float fontSize = font.Size;

			// Each branch draws the background box first, then the text on top; the box is
			// textWidth wide and one font size high.
			if (textAlign == TextAlign.TopLeft)
			{
				canvas.DrawRectangle2(backBrush, x, y, textWidth, fontSize);
				canvas.DrawText(text, font, null, textBrush, x, y, 0, TextAlign.TopLeft);
			}
			if (textAlign == TextAlign.TopCenter)
			{
				// The box is centered in the area: with x 10, cx 100 and textWidth 40, it starts
				// at 40.
				canvas.DrawRectangle2(backBrush, x + (cx / 2 - textWidth / 2), y, textWidth, fontSize);
				canvas.DrawText(text, font, null, textBrush, x + cx / 2, y, 0, TextAlign.TopCenter);
			}
			if (textAlign == TextAlign.TopRight)
			{
				canvas.DrawRectangle2(backBrush, x + (cx - textWidth), y, textWidth, fontSize);
				canvas.DrawText(text, font, null, textBrush, x + cx, y, 0, TextAlign.TopRight);
			}

			if (textAlign == TextAlign.MiddleLeft)
			{
				canvas.DrawRectangle2(backBrush, x, y + (cy / 2 - fontSize / 2), textWidth, fontSize);
				// The text is anchored at the vertical middle of the area while the box is
				// centered around it by half the font size.
				canvas.DrawText(text, font, null, textBrush, x, y + (cy) / 2, 0, TextAlign.MiddleLeft);
			}
			if (textAlign == TextAlign.MiddleCenter)
			{
				canvas.DrawRectangle2(backBrush, x + cx / 2 - textWidth / 2, y + (cy / 2 - fontSize / 2), textWidth, fontSize);
				canvas.DrawText(text, font, null, textBrush, x + cx / 2, y + (cy) / 2, 0, TextAlign.MiddleCenter);
			}
			if (textAlign == TextAlign.MiddleRight)
			{
				canvas.DrawRectangle2(backBrush, x + (cx - textWidth), y + (cy / 2 - fontSize / 2), textWidth, fontSize);
				canvas.DrawText(text, font, null, textBrush, x + cx, y + (cy) / 2, 0, TextAlign.MiddleRight);
			}

			if (textAlign == TextAlign.BottomLeft)
			{
				canvas.DrawRectangle2(backBrush, x, y + cy - fontSize, textWidth, fontSize);
				// Bottom text sits a tenth of the font size above the area's bottom edge; with y
				// 0, cy 50 and size 10 the baseline is at 49.
				canvas.DrawText(text, font, null, textBrush, x, y + cy - fontSize * 0.1f, 0, TextAlign.BottomLeft);
			}
			if (textAlign == TextAlign.BottomCenter)
			{
				canvas.DrawRectangle2(backBrush, x + cx / 2 - textWidth / 2, y + cy - fontSize, textWidth, fontSize);
				canvas.DrawText(text, font, null, textBrush, x + cx / 2, y + cy - fontSize * 0.1f, 0, TextAlign.BottomCenter);
			}
			if (textAlign == TextAlign.BottomRight)
			{
				canvas.DrawRectangle2(backBrush, x + (cx - textWidth), y + cy - fontSize, textWidth, fontSize);
				canvas.DrawText(text, font, null, textBrush, x + cx, y + cy - fontSize * 0.1f, 0, TextAlign.BottomRight);
			}
		}

	}
}
