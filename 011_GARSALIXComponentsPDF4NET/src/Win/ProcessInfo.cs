/*
 * Font metrics backed by a width table indexed by character code; the table starts as 256 zero
 * entries and can be replaced through Widths. ClearTreeNode returns the stored width, or 0 for a
 * negative code or one past the array's current length.
 */
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Win
{
	internal class ProcessInfo : PDFFontMetrics
	{
		internal ProcessInfo(string fontName, double italicAngle, double ascent, double descent, double leading, double capHeight,
				double xHeight, double stemV, double stemH, double avgWidth, double[] fontBBox)
			: base(fontName, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, fontBBox)
		{
			widths = new int[256];
		}

		internal int[] Widths
		{
			get
			{
				return widths;
			}
			set
			{
				widths = value;
			}
		}

		internal override int ClearTreeNode(int charCode)
		{
			int res = 0;
			if (charCode >= 0)
			{
				if (charCode < widths.Length)
				{
					res = widths[charCode];
				}
			}
			return res;
		}

		private int[] widths;
	}
}
