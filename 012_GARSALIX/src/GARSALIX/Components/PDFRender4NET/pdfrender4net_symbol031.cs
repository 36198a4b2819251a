/*
 * Represents a color as an index into an indexed color space (pdfrender4net_symbol041) rather than
 * as component values. To produce a drawing color, it asks that space to resolve the index into a
 * base-space color, then applies the tint to that color. The index is range-checked only through
 * the setter, so the two-argument constructor can store an out-of-range index.
 */
using System;
using System.Drawing;

namespace GARSALIX.Components.PDFRender4NET
{
	internal class pdfrender4net_symbol031 : pdfrender4net_symbol03
	{
		private pdfrender4net_symbol041 indexedColorSpace;
		private int index;

		public pdfrender4net_symbol031(pdfrender4net_symbol041 ics)
		{
			indexedColorSpace = ics;
		}

		public pdfrender4net_symbol031(int colorIndex, pdfrender4net_symbol041 ics): this(ics)
		{
			index = colorIndex;
		}

		public int pdfrender4net_symbol00()
		{
			return index;
		}

		/// <summary>
		/// Accepts 0 through the space's maximum index inclusive; with maxIndex 255, both 0 and 255
		/// pass and 256 throws.
		/// </summary>
		public void pdfrender4net_symbol00(int value)
		{
			if (value < 0 || value > indexedColorSpace.pdfrender4net_symbol01())
			{
				throw(new ArgumentOutOfRangeException("ColorIndex", value, "ColorIndex cannot be less than zero or greater than the number of samples in the base colorspace."));
			}
			index = value;
		}

		public override string ToString()
		{
			// An int has no fraction, so the invariant format prints just the digits, e.g. "7".
			return string.Format(System.Globalization.CultureInfo.InvariantCulture, "{0:0.######}", new object[] { index });
		}

		public override Color pdfrender4net_symbol01(double tint)
		{
			// An index the space cannot resolve comes back as black, so the tint is applied to
			// black.
			return indexedColorSpace.pdfrender4net_symbol02(new double[] { index }).pdfrender4net_symbol01(tint);
		}

		internal override pdfrender4net_symbol03 pdfrender4net_symbol02()
		{
			// Passing the index through the validating setter makes the copy throw if the stored
			// index is out of range.
			pdfrender4net_symbol031 copy = new pdfrender4net_symbol031(indexedColorSpace);
			copy.pdfrender4net_symbol00(index);
			return copy;
		}
	}
}
