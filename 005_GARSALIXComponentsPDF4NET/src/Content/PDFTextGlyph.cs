#region Using Directives
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

#endregion

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a single character that was drawn.
    /// </summary>
    public sealed class PDFTextGlyph
    {
        #region Private vars

        private int textIndex;
        private int textLength;
        private string text;
        /// <summary>
        /// The corner order follows the width and height getters: 0 to 1 runs along the baseline
        /// and 0 to 3 runs up the glyph height.
        /// </summary>
        private PDFPoint[] glyphCorners = new PDFPoint[4] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };
        private PDFPoint[] typographicGlyphCorners = new PDFPoint[4] { new PDFPoint(), new PDFPoint(), new PDFPoint(), new PDFPoint() };

        #endregion  // Private vars

        //-----------------------------------------------------------------------------------------
        // PDFTextGlyph internal constructor
        //-----------------------------------------------------------------------------------------
        #region Internal constructor

        internal PDFTextGlyph()
        {
            // A glyph stands for one source character by default; ligature-like mappings set a
            // larger length.
            textLength = 1;
        }

        #endregion  // Internal constructor

        //-------------------------------------------------------------------------------------------
        // PDFTextGlyph internal properties
        //-------------------------------------------------------------------------------------------
        #region Internal properties

        /// <summary>
        /// Gets the index, within the text being drawn, of the first character that is the rendition of this glyph.
        /// </summary>
        internal int TextIndex
        {
            get { return textIndex; }
            set { textIndex = value; }
        }
        /// <summary>
        /// Gets the number of characters that comprise the text of this glyph.
        /// </summary>
        internal int TextLength
        {
            get { return textLength; }
            set { textLength = value; }
        }
        /// <summary>
        /// The character code of this glyph in the font encoding, and its length in bytes.
        /// </summary>
        internal int ResolveDisk { get; set; }
        internal int ClearEditor { get; set; } = 1;
        #endregion  // Internal properties

        //-------------------------------------------------------------------------------------------
        // PDFTextGlyph public properties
        //-------------------------------------------------------------------------------------------
        #region Public properties

        /// <summary>
        /// Gets the textual representation of the glyph.
        /// </summary>
        /// <remarks>
        /// The string may contain more than one character, for example in situations where 
        /// a single character maps to a drawing of more than one glyph. For many fonts, the 
        /// mapping is one-to-one.
        /// </remarks>
        public string Text
        {
            get { return text; }
            internal set { text = value; }
        }
        /// <summary>
        /// Gets the exact corners of the glyph as they appear on the page 
        /// (unrotated corners grid mode).
        /// </summary>
        public PDFPoint[] GlyphCorners
        {
            get { return glyphCorners; }
            internal set { glyphCorners = value; }
        }
        /// <summary>
        /// Gets the layout corners of the glyph. 
        /// </summary>
        public PDFPoint[] TypographicGlyphCorners
        {
            get { return typographicGlyphCorners; }
            internal set { typographicGlyphCorners = value; }
        }

            /// <summary>
	    /// Gets the displayed glyph width.
	    /// </summary>
	    public double Width
        {
            get
            {
                // Uses the Euclidean distance, so the width stays correct for rotated text;
                // corners 0 (0,0) and 1 (3,4) give 5.
                return Math.Sqrt(
                (glyphCorners[0].X - glyphCorners[1].X) * (glyphCorners[0].X - glyphCorners[1].X) +
                (glyphCorners[0].Y - glyphCorners[1].Y) * (glyphCorners[0].Y - glyphCorners[1].Y));
            }

        }
        /// <summary>
	    /// Gets the glyph height.
	    /// </summary>
	    public double Height
        {
            get
            {
                // Measured along the edge from corner 0 to corner 3, which is the glyph's side for
                // any rotation.
                return Math.Sqrt(
                (glyphCorners[0].X - glyphCorners[3].X) * (glyphCorners[0].X - glyphCorners[3].X) +
                (glyphCorners[0].Y - glyphCorners[3].Y) * (glyphCorners[0].Y - glyphCorners[3].Y));
            }
        }
        /// <summary>
	    /// Gets the layout glyph height.
	    /// </summary>
	    public double TypographicHeight
        {
            get
            {
                return Math.Sqrt(
                (typographicGlyphCorners[0].X - typographicGlyphCorners[3].X) * (typographicGlyphCorners[0].X - typographicGlyphCorners[3].X) +
                (typographicGlyphCorners[0].Y - typographicGlyphCorners[3].Y) * (typographicGlyphCorners[0].Y - typographicGlyphCorners[3].Y));
            }
        }

        #endregion  // Public properties

        //-------------------------------------------------------------------------------------------
        // PDFTextGlyph public methods
        //-------------------------------------------------------------------------------------------
        #region Public methods

        /// <summary>
		/// Gets the textual representation of the glyph.
		/// </summary>
		/// <returns>The textual representation of the glyph.</returns>
		public override string ToString()
        {
            return text;
        }

        #endregion  // Public methods
    }
}
