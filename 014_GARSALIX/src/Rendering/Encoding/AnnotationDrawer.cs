/*
 * Draws simple annotation graphics through a ContentWriter that SetContext must supply before any
 * drawing call, since every method writes through that shared writer. It strokes rectangle
 * outlines with a 0.3-wide pen, fills rectangles, and places text with an optional background box
 * according to one of nine TextAlignment values.
 */
using Annotations.Handles;
using GARSALIX.Components.EvmeLix.Graphics;
using GARSALIX.Components.EvmeLix.Graphics.Fonts;

namespace Rendering.Encoding
{
	internal class AnnotationDrawer
	{
		/// <summary>
		/// Set only by SetContext; it stays null until then, and each call replaces the target for
		/// all later drawing.
		/// </summary>
		private ContentWriter writer;

		public AnnotationDrawer()
		{
		}

		public void SetContext(ContentWriter contentWriter)
		{
			this.writer = contentWriter;
		}

		public void DrawRectangleOutline(double x, double y, double width, double height, PDFColor strokeColor)
		{
			// The outline width is always 0.3, whatever the rectangle size.
			StrokePen pen = new StrokePen(strokeColor, 0.3f);
			this.writer.StrokeRectangle(pen, x, y, width, height);
		}

		public void FillRectangle(double x, double y, double width, double height, PDFColor fillColor)
		{
			// Only an exactly zero width is skipped; negative widths still reach PaintRectangle.
			if (width == 0f)
			{
				return;
			}
			ColorHolder brush = new ColorHolder(fillColor);
			this.writer.PaintRectangle(null, brush, x, y, width, height, 0f);
		}

		public void DrawAlignedText(string text, PDFFontBase fontBase, double x, double y, double width, double height, double textWidth, TextAlignment alignment, PDFColor textColor, PDFColor backColor)
		{
			ColorHolder brush = new ColorHolder(textColor);
			ColorHolder brushBack = null;
			if (backColor != null)
			{
				brushBack = new ColorHolder(backColor);
			}
			// The background box is textWidth wide and one font size tall in every branch.
			double size = fontBase.Size;
			// The branches are separate ifs that test distinct values, so at most one runs; an
			// alignment outside these nine draws nothing.
			if (alignment == TextAlignment.LeftTop)
			{
				this.writer.PaintRectangle(null, brushBack, x, y, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x, y, 0f, alignment);
			}
			if (alignment == TextAlignment.CenterTop)
			{
				// Centred example: x=10, width=100, textWidth=40 puts the box at 40 and the text
				// anchor at 60.
				this.writer.PaintRectangle(null, brushBack, x + width / 2f - textWidth / 2f, y, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x + width / 2f, y, 0f, alignment);
			}
			if (alignment == TextAlignment.RightTop)
			{
				this.writer.PaintRectangle(null, brushBack, x + width - textWidth, y, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x + width, y, 0f, alignment);
			}
			if (alignment == TextAlignment.LeftMiddle)
			{
				// The box is centred vertically on y + height/2, where the text anchor is placed.
				this.writer.PaintRectangle(null, brushBack, x, y + height / 2f - size / 2f, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x, y + height / 2f, 0f, alignment);
			}
			if (alignment == TextAlignment.CenterMiddle)
			{
				this.writer.PaintRectangle(null, brushBack, x + width / 2f - textWidth / 2f, y + height / 2f - size / 2f, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x + width / 2f, y + height / 2f, 0f, alignment);
			}
			if (alignment == TextAlignment.RightMiddle)
			{
				this.writer.PaintRectangle(null, brushBack, x + width - textWidth, y + height / 2f - size / 2f, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x + width, y + height / 2f, 0f, alignment);
			}
			if (alignment == TextAlignment.LeftBottom)
			{
				this.writer.PaintRectangle(null, brushBack, x, y + height - size, textWidth, size, 0f);
				// Bottom example: y=0, height=20, size=10 puts the box at 10 and the text at 19.
				this.writer.RenderText(text, fontBase, null, brush, x, y + height - size * 0.1f, 0f, alignment);
			}
			if (alignment == TextAlignment.CenterBottom)
			{
				this.writer.PaintRectangle(null, brushBack, x + width / 2f - textWidth / 2f, y + height - size, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x + width / 2f, y + height - size * 0.1f, 0f, alignment);
			}
			if (alignment == TextAlignment.RightBottom)
			{
				this.writer.PaintRectangle(null, brushBack, x + width - textWidth, y + height - size, textWidth, size, 0f);
				this.writer.RenderText(text, fontBase, null, brush, x + width, y + height - size * 0.1f, 0f, alignment);
			}
		}
	}
}
