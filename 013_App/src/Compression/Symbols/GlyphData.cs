/*
 * Holds one glyph's outline together with two coordinates and an index, as plain properties with
 * no logic or checks.
 */
using System.ComponentModel;

namespace Compression.Symbols
{
    [EditorBrowsable(EditorBrowsableState.Never)]
    internal class GlyphData
    {
        /// <summary>
        /// Read and written only through the properties below. Nothing validates them, so
        /// VectorGlyph stays null until a caller sets it, and X, Y and GlyphIndex start at zero.
        /// </summary>
        private App.Primitives.GlyphOutline vectorGlyph;
        private double x;
        private double y;
        private int glyphIndex;

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal App.Primitives.GlyphOutline VectorGlyph
        {
            get
            {
                return vectorGlyph;
            }
            set
            {
                vectorGlyph = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal double X
        {
            get
            {
                return x;
            }
            set
            {
                x = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal double Y
        {
            get
            {
                return y;
            }
            set
            {
                y = value;
            }
        }

        [EditorBrowsable(EditorBrowsableState.Never)]
        internal int GlyphIndex
        {
            get
            {
                return glyphIndex;
            }
            set
            {
                glyphIndex = value;
            }
        }
    }
}
