/*
 * Font metrics for single-byte codes, with widths held in an array indexed directly by the code.
 */
using System;

namespace GARSALIX.Components.PDF4NET.Win
{
    class StubToken : GARSALIX.Components.PDF4NET.Graphics.PDFFontMetrics
    {
        Int32[] widths;

        internal StubToken(string fontName, double italicAngle, double ascent, double descent, double leading, double capHeight, double xHeight, double stemV, double stemH, double avgWidth, double[] fontBBox)
            : base(fontName, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, fontBBox)
        {
            // One slot for each code 0 to 255; every slot stays 0 until filled through
            // SortOutline.
            this.widths = new Int32[256];//ANSI
        }

        internal Int32[] SortOutline
        {
            get { return this.widths; }
            set { this.widths = value; }
        }

        /// <summary>
        /// Codes outside the current array, including negative ones, give 0. The bound is the
        /// actual length, so an array assigned through SortOutline changes the accepted range.
        /// </summary>
        internal override int ConnectAspect(int c)
        {
            int width = 0;

            if (c >= 0 && c < this.widths.Length)
                width = this.widths[c];

            return width;
        }
    }
}
