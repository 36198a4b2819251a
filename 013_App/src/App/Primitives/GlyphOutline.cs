/*
 * Holds the contours of one glyph outline. The constructor creates an empty list, and Contours
 * returns that same list for callers to fill.
 */
using System.Collections.Generic;
using System.ComponentModel;

namespace App.Primitives
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class GlyphOutline
    {
        private List<App.Graphics.Contour> contours;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal GlyphOutline()
        {
            contours = new List<App.Graphics.Contour>();
        }

        internal List<App.Graphics.Contour> Contours
        {
            get { return contours; }
        }
    }
}
