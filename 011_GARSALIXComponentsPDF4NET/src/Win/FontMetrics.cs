/*
 * Two metrics classes that answer per-character width lookups: one reads a 256-slot array indexed
 * by byte code, the other reads dictionaries keyed by character code and falls back to a default
 * width and bounding box. The dictionary variant reports itself composite once a bounding-box
 * table is assigned, and halves default widths for some codes under identity encoding.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Cos;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;
using GARSALIX.Components.PDF4NET.Win;

namespace GARSALIX.Components.PDF4NET.Win
{
	/// <summary>
	/// Represents font metrics with widths indexed by a single-byte character code.
	/// </summary>
	internal class SimpleFontMetrics : PDFFontMetrics
	{
		private int[] charWidths;

		internal SimpleFontMetrics(string fontName, double ascent, double descent, double capHeight,
			double xHeight, double italicAngle, double stemV, double stemH, double averageWidth, double maxWidth, double[] fontBox)
			: base(fontName, ascent, descent, capHeight, xHeight, italicAngle, stemV, stemH, averageWidth, maxWidth, fontBox)
		{
			// The array starts zeroed, so each code has width 0 until CharWidths is filled or
			// replaced.
			charWidths = new int[256];
		}

		internal int[] CharWidths
		{
			get { return charWidths; }
			set { charWidths = value; }
		}

		internal override int GetCharWidth(int charCode)
		{
			int width = 0;
			// Negative codes, or codes at or beyond the current array length, give 0 instead of
			// throwing; with the default array, code 300 gives 0.
			if (charCode >= 0)
			{
				if (charCode < charWidths.Length)
				{
					width = charWidths[charCode];
				}
			}
			return width;
		}
	}

	/// <summary>
	/// Represents font metrics built from character width and bounding box tables.
	/// </summary>
	internal class GlyphTableFontMetrics : PDFFontMetrics
	{
		private Dictionary<int, double> charWidths;
		private Dictionary<int, double[]> charBbox;
		private bool isIdentityEncoding;
		private PDFEncoding encoding;
		private double defaultWidth;
		private double[] defaultBbox;

		internal GlyphTableFontMetrics(string fontName, double ascent, double descent, double capHeight,
			double xHeight, double italicAngle, double stemV, double stemH, double averageWidth, double maxWidth, double[] fontBox)
			: base(fontName, ascent, descent, capHeight, xHeight, italicAngle, stemV, stemH, averageWidth, maxWidth, fontBox)
		{
			charWidths = new Dictionary<int, double>();
			isIdentityEncoding = false;
			defaultBbox = new double[] { -1000, 500, 880 };
		}

		internal override bool IsComposite
		{
			// Composite only after CharBbox has been assigned a table.
			get { return charBbox != null; }
		}

		internal Dictionary<int, double> CharWidths
		{
			get { return charWidths; }
			set { charWidths = value; }
		}

		internal Dictionary<int, double[]> CharBbox
		{
			get { return charBbox; }
			set { charBbox = value; }
		}

		internal PDFEncoding PDFEncoding
		{
			get { return encoding; }
			set
			{
				encoding = value;
				// This is recomputed on each assignment, so the halving rule in GetCharWidth
				// follows the current encoding.
				isIdentityEncoding = encoding is IdentityPDFEncoding;
			}
		}

		internal double DefaultWidth
		{
			get { return defaultWidth; }
			set { defaultWidth = value; }
		}

		internal double[] DefaultBbox
		{
			get { return defaultBbox; }
			set { defaultBbox = value; }
		}

		internal override int GetCharWidth(int charCode)
		{
			double width = 0;
			if (!charWidths.TryGetValue(charCode, out width))
			{
				width = defaultWidth;
				if (isIdentityEncoding)
				{
					// A missing code below 128 or in 161..223 gets half the default: default 1000
					// gives 500 for code 65 but 1000 for code 300.
					if (charCode < 128 || (charCode >= 161 && charCode <= 223))
					{
						width /= 2;
					}
				}
			}
			// The cast truncates toward zero, so 333.7 becomes 333.
			return (int)width;
		}

		internal override double[] GetCharBbox(int charCode)
		{
			double[] bbox = null;
			// CharBbox must be set before this is called; missing codes get the shared defaultBbox
			// array itself.
			if (!charBbox.TryGetValue(charCode, out bbox))
			{
				bbox = defaultBbox;
			}
			return bbox;
		}
	}
}
