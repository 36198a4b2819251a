using GARSALIX.Components.EvmeLix.Graphics;
using PdfCore;
using PdfTextExtraction;

namespace GARSALIX.Components.EvmeLix.Text
{
	/// <summary>
	/// A run of text on a page as the public API shows it: text, font, bounds in page and display
	/// space, and one box per character. Wraps the engine's TextRun.
	/// </summary>
	public class PDFTextRun
	{
		private TextRun textRun;

		private double orientation;

		private DisplayRectangle displayBounds;

		private DisplayRectangle[] displayGlyphBounds;

		internal PDFTextRun(TextRun textRun)
		{
			this.textRun = textRun;
		}

		public string Text
		{
			get { return this.textRun.Text; }
		}

		public string FontName
		{
			get { return this.textRun.FontName; }
		}

		public double FontSize
		{
			get { return this.textRun.FontSize; }
		}

		public PDFMatrix TextMatrix
		{
			get { return this.textRun.TextMatrix; }
		}

		public PDFRectangle Bounds
		{
			get { return ToRectangle(this.textRun.Bounds); }
		}

		public PDFRectangle[] GlyphBounds
		{
			get
			{
				PDFRectangle[] bounds = new PDFRectangle[this.textRun.GlyphBounds.Length];
				for (int i = 0; i < bounds.Length; i++)
				{
					bounds[i] = ToRectangle(this.textRun.GlyphBounds[i]);
				}
				return bounds;
			}
		}

		/// <summary>
		/// Angle of the text baseline in degrees.
		/// </summary>
		public double Orientation
		{
			get { return this.orientation; }
			internal set { this.orientation = value; }
		}

		public DisplayRectangle DisplayBounds
		{
			get { return this.displayBounds; }
			internal set { this.displayBounds = value; }
		}

		public DisplayRectangle[] DisplayGlyphBounds
		{
			get { return this.displayGlyphBounds; }
			internal set { this.displayGlyphBounds = value; }
		}

		/// <summary>
		/// The index of the character whose display box holds the point (display coordinates of
		/// the page), or -1.
		/// </summary>
		internal int GetCharacterIndexAt(double x, double y)
		{
			for (int i = 0; this.displayGlyphBounds != null && i < this.displayGlyphBounds.Length; i++)
			{
				if (this.displayGlyphBounds[i] != null && this.displayGlyphBounds[i].Contains(x, y))
				{
					return i;
				}
			}
			return -1;
		}

		internal TextRun GetTextRun()
		{
			return this.textRun;
		}

		private static PDFRectangle ToRectangle(PdfRectangle r)
		{
			return r == null ? new PDFRectangle() : new PDFRectangle(r.LLX, r.LLY, r.URX, r.URY);
		}
	}
}
