/*
 * Holds per-CID glyph metrics for composite fonts, filled by PDFFontMetrics.FromFontDictionary
 * from a descendant font's /DW, /W and /W2 entries. GetWidth looks a CID up in the sparse widths
 * map and falls back to DefaultWidth. GetVerticalMetrics does the same with the /W2 map and
 * DefaultVerticalMetrics.
 */
using System.Collections.Generic;
using GARSALIX.Components.PDF4NET.Core.Encodings;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.NetStandard
{
	internal class CIDFontMetrics : PDFFontMetrics
	{
        private Dictionary<int, double> widths; // widths
        private bool halfWidthDefaults;
        private Dictionary<int, double[]> verticalMetrics; // widths2
        private PDFEncoding encoding;
        private double defaultWidth; // dw
        private double[] defaultVerticalMetrics; // dw2

		internal CIDFontMetrics(string name, double ascent, double descent, double leading, double capHeight, double xHeight, double stemV, double stemH, double avgWidth, double maxWidth, double[] bbox) :
			base(name, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, maxWidth, bbox)
		{
			widths = new Dictionary<int, double>();
			halfWidthDefaults = false;
			// Default vertical triple, returned for CIDs absent from the /W2 map.
			defaultVerticalMetrics = new double[]{-1000, 500, 880};
		}

        internal override bool HasVerticalMetrics
		{
			get { return verticalMetrics != null; }
		}

        internal Dictionary<int, double> Widths
		{
			get { return widths; }
			set { widths = value; }
		}

        internal Dictionary<int, double[]> VerticalMetrics
		{
			get { return verticalMetrics; }
			set { verticalMetrics = value; }
		}

		internal PDFEncoding Encoding
		{
			get { return encoding; }
			set 
            { 
                encoding = value; 
                // Recomputed on every assignment, so the halving rule always follows the current
                // encoding.
                halfWidthDefaults = encoding is DockingPaneProvider;
            }
		}

		internal double DefaultWidth
		{
			get { return defaultWidth; }
			set { defaultWidth = value; }
		}

		internal double [] DefaultVerticalMetrics
		{
			get { return defaultVerticalMetrics; }
			set { defaultVerticalMetrics = value; }
		}

		internal override int GetWidth(int code)
		{
			double result = 0;
			if (!widths.TryGetValue(code, out result))
			{
				result = defaultWidth;
                if (halfWidthDefaults)
				{
					// Only defaulted codes are halved: with DefaultWidth 1000 and a
					// DockingPaneProvider encoding, unlisted codes 65 or 200 give 500 and code 300
					// gives 1000, while listed codes keep their /W width.
					if (code < 128 || (code >= 161 && code <= 223)) 
						result /= 2;
				}
			}

			// Fractional widths are truncated toward zero.
			return (int)result;
		}

		internal override double[] GetVerticalMetrics(int code)
		{
			double[] result = null;
			// The fallback returns the shared DefaultVerticalMetrics array itself.
			if (!verticalMetrics.TryGetValue(code, out result))
				result = defaultVerticalMetrics;

			return result;

		}
	}
}
