using System;
using System.Collections.Generic;
using GARSALIX.Components.EvmeLix;
using PdfCore;

namespace PdfTextExtraction
{
	/// <summary>
	/// One shown string of a content stream: its text, font, size, text matrix, the box of the
	/// whole run and one box per character. Written from TextExtractor (which fills it through
	/// its setters) and the search code.
	/// </summary>
	internal class TextRun
	{
		internal string Text;

		internal string FontName;

		internal float FontSize;

		internal double ScaledFontSize;

		internal PDFMatrix TextMatrix;

		internal PdfRectangle Bounds;

		internal PdfRectangle[] GlyphBounds = new PdfRectangle[0];

		internal int RunIndex;

		internal void SetFontName(string fontName)
		{
			this.FontName = fontName;
		}

		internal void SetFontSize(float fontSize)
		{
			this.FontSize = fontSize;
		}

		internal void SetTextMatrix(PDFMatrix textMatrix)
		{
			this.TextMatrix = textMatrix;
		}

		internal void SetRunIndex(int runIndex)
		{
			this.RunIndex = runIndex;
		}

		internal void SetBounds(PdfRectangle bounds)
		{
			this.Bounds = bounds;
		}

		internal void SetGlyphBounds(PdfRectangle[] glyphBounds)
		{
			this.GlyphBounds = glyphBounds;
		}

		internal string GetText()
		{
			return this.Text;
		}

		/// <summary>
		/// The part of the run from character offset, at most length characters; its box spans the
		/// boxes of those characters. Null when offset is past the end.
		/// </summary>
		internal TextRun GetPart(int offset, int length)
		{
			if (offset >= this.Text.Length || length <= 0)
			{
				return null;
			}
			length = Math.Min(length, this.Text.Length - offset);
			TextRun part = new TextRun();
			part.Text = this.Text.Substring(offset, length);
			part.FontName = this.FontName;
			part.FontSize = this.FontSize;
			part.ScaledFontSize = this.ScaledFontSize;
			part.TextMatrix = new PDFMatrix(this.TextMatrix);
			part.RunIndex = this.RunIndex;
			List<PdfRectangle> boxes = new List<PdfRectangle>();
			for (int i = offset; i < offset + length && i < this.GlyphBounds.Length; i++)
			{
				boxes.Add(this.GlyphBounds[i]);
			}
			part.GlyphBounds = boxes.ToArray();
			part.Bounds = this.Bounds;
			if (boxes.Count > 0)
			{
				double llx = double.MaxValue, lly = double.MaxValue, urx = double.MinValue, ury = double.MinValue;
				foreach (PdfRectangle box in boxes)
				{
					llx = Math.Min(llx, Math.Min(box.LLX, box.URX));
					lly = Math.Min(lly, Math.Min(box.LLY, box.URY));
					urx = Math.Max(urx, Math.Max(box.LLX, box.URX));
					ury = Math.Max(ury, Math.Max(box.LLY, box.URY));
				}
				part.Bounds = new PdfRectangle(llx, lly, urx, ury);
				// The part's matrix is moved along the baseline to the left of its box, as the
				// extractor moves the run's matrix by box widths.
				part.TextMatrix.Translate(llx - this.TextMatrix.TX, 0);
			}
			return part;
		}

		/// <summary>
		/// Works out the font size as it appears on the page: the size scaled by the text matrix.
		/// </summary>
		internal void ComputeScaledFontSize()
		{
			double scale = this.TextMatrix == null ? 1.0 : Math.Sqrt(this.TextMatrix.M21 * this.TextMatrix.M21 + this.TextMatrix.M22 * this.TextMatrix.M22);
			this.ScaledFontSize = this.FontSize * scale;
		}
	}
}
