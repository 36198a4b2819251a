/*
 * Font metrics whose widths come from a code-keyed dictionary, with a single fallback width for
 * codes not in it.
 */
using System;
using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Win
{
    class PathService : GARSALIX.Components.PDF4NET.Graphics.PDFFontMetrics
    {
        /// <summary>
        /// Starts empty, so every lookup falls back to missingWidth until entries are added through
        /// SortOutline.
        /// </summary>
        Dictionary<int, double> widths;
        /// <summary>
        /// Keeps the default 0 unless EditBuilder assigns it.
        /// </summary>
        Double missingWidth;

        internal PathService(string fontName, double italicAngle, double ascent, double descent, double leading, double capHeight, double xHeight, double stemV, double stemH, double avgWidth, double[] fontBBox)
            : base(fontName, italicAngle, ascent, descent, leading, capHeight, xHeight, stemV, stemH, avgWidth, fontBBox)
        {
            this.widths = new Dictionary<int, double>();
        }

        internal Dictionary<int, double> SortOutline
        {
            get { return this.widths; }
            set { this.widths = value; }
        }

        internal Double EditBuilder
        {
            get { return this.missingWidth; }
            set { this.missingWidth = value; }
        }

        /// <summary>
        /// Uses missingWidth when the code is absent, then truncates toward zero, so 556.7 gives
        /// 556 and -0.5 gives 0.
        /// </summary>
        internal override int ConnectAspect(int c)
        {
            double width = -1;
            if (!this.widths.TryGetValue(c, out width))
                width = this.missingWidth;
            return (int)width;
        }
    }
}
