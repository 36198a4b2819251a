#region Using Directives
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

#endregion

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a word that has been discovered in a PDFTextLine based on the word gap threshold.
    /// </summary>
    public class PDFTextWord
    {
        //-------------------------------------------------------------------------------------------
        // PDFTextWord private vars
        //-------------------------------------------------------------------------------------------
        #region Private vars

        private string text;
        private PDFTextRunCollection textParts;
        private PDFPoint[] glyphRangeCorners;
        private PDFPoint[] typographicRangeCorners;

        #endregion  // Private vars

        //-------------------------------------------------------------------------------------------
        // PDFTextWord internal constructors
        //-------------------------------------------------------------------------------------------
        #region Internal constructors

        internal PDFTextWord(string text)
        {
            this.text = text;
        }

        #endregion  // Internal constructors

        //-------------------------------------------------------------------------------------------
        // PDFTextWord public properties
        //-------------------------------------------------------------------------------------------
        #region Public properties

        /// <summary>
        /// Gets the textual content of the text word.
        /// </summary>
        public string Text
        {
            get { return text; }
        }
        /// <summary>
        /// Gets a read-only collection of the text runs that comprise the text word.
        /// </summary>
        public PDFTextRunCollection TextRuns
        {
            get { return textParts; }
            internal set { textParts = value; }
        }
        /// <summary>
        /// Gets the corners of the rectangle that encloses the text word (unrotated corners grid mode).
        /// </summary>
        public PDFPoint[] WordCorners
        {
            get
            {
                if (glyphRangeCorners == null)
                {
                    // Built lazily on first read and cached, just as in PDFTextLine; it throws
                    // when the word has no runs.
                    glyphRangeCorners = new PDFPoint[4];

                    glyphRangeCorners[0] = new PDFPoint(textParts[0].Corners[0]);
                    glyphRangeCorners[3] = new PDFPoint(textParts[0].Corners[3]);
                    // The right edge comes from the last run, so the runs must be in reading
                    // order.
                    glyphRangeCorners[1] = new PDFPoint(textParts[textParts.Count - 1].Corners[1]);
                    glyphRangeCorners[2] = new PDFPoint(textParts[textParts.Count - 1].Corners[2]);
                }
                return glyphRangeCorners;
            }
        }
        /// <summary>
        /// Gets the layout corners of text word.
        /// </summary>
        public PDFPoint[] TypographicWordCorners
        {
            get
            {
                if (typographicRangeCorners == null)
                {
                    typographicRangeCorners = new PDFPoint[4];
                    typographicRangeCorners[0] = new PDFPoint(textParts[0].TypographicCorners[0]);
                    typographicRangeCorners[3] = new PDFPoint(textParts[0].TypographicCorners[3]);
                    typographicRangeCorners[1] = new PDFPoint(textParts[textParts.Count-1].TypographicCorners[1]);
                    typographicRangeCorners[2] = new PDFPoint(textParts[textParts.Count-1].TypographicCorners[2]);
                }
                return typographicRangeCorners;
            }
        }

        #endregion  // Public properties

        //-------------------------------------------------------------------------------------------
        // PDFTextWord public methods
        //-------------------------------------------------------------------------------------------
        #region Public methods

        /// <summary>
        /// Gets the textual content of the text word.
        /// </summary>
        /// <returns>The textual content of the text word.</returns>
        public override string ToString()
        {
            return text;
        }

        #endregion  // Public methods
    }
}
