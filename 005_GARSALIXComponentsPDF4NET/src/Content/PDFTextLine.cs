#region Using Directives
using System;
using System.Text;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

#endregion

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a horizontal or vertical line of text.
    /// </summary>
    public class PDFTextLine
    {
        //-------------------------------------------------------------------------------------------
        // PDFTextLine private vars
        //-------------------------------------------------------------------------------------------
        #region Private vars

        private string text;
        private PDFTextRunCollection textParts;
        private PDFPoint[] glyphRangeCorners;
        private PDFPoint[] typographicRangeCorners;

        #endregion  // Private vars

        //-------------------------------------------------------------------------------------------
        // PDFTextLine internal constructors
        //-------------------------------------------------------------------------------------------
        #region Internal constructors

        internal PDFTextLine()
        {
        }

        #endregion  // Internal constructors

        //-------------------------------------------------------------------------------------------
        // PDFTextLine public properties
        //-------------------------------------------------------------------------------------------
        #region Public properties

        /// <summary>
        /// Gets the textual content of the text line.
        /// </summary>
        public string Text
        {
            get { return text; }
        }
        /// <summary>
        /// Gets a read-only collection of the text runs that comprise the text line.
        /// </summary>
        public PDFTextRunCollection TextRuns
        {
            get { return textParts; }
            internal set { textParts = value; }
        }
        /// <summary>
        /// Gets the corners of the rectangle that encloses the text line (unrotated corners grid mode).
        /// </summary>
        public PDFPoint[] LineCorners
        {
            get
            {
                if (glyphRangeCorners == null)
                {
                    glyphRangeCorners = new PDFPoint[4];

                    // The bounds are built on first read and cached, so later changes to TextRuns
                    // do not refresh them; an empty run list throws here.
                    glyphRangeCorners[0] = new PDFPoint(textParts[0].Corners[0]);
                    glyphRangeCorners[3] = new PDFPoint(textParts[0].Corners[3]);
                    // The left edge comes from the first run and the right edge from the last, so
                    // the runs are assumed to be in reading order.
                    glyphRangeCorners[1] = new PDFPoint(textParts[textParts.Count - 1].Corners[1]);
                    glyphRangeCorners[2] = new PDFPoint(textParts[textParts.Count - 1].Corners[2]);
                }
                return glyphRangeCorners;
            }
        }
        /// <summary>
        /// Gets the layout corners of the text line. 
        /// </summary>
        public PDFPoint[] TypographicLineCorners
        {
            get
            {
                if (typographicRangeCorners == null)
                {
                    typographicRangeCorners = new PDFPoint[4];
                    typographicRangeCorners[0] = new PDFPoint(textParts[0].TypographicCorners[0]);
                    typographicRangeCorners[3] = new PDFPoint(textParts[0].TypographicCorners[3]);
                    typographicRangeCorners[1] = new PDFPoint(textParts[textParts.Count - 1].TypographicCorners[1]);
                    typographicRangeCorners[2] = new PDFPoint(textParts[textParts.Count - 1].TypographicCorners[2]);
                }
                return typographicRangeCorners;
            }
        }

        #endregion  // Public properties

        //-------------------------------------------------------------------------------------------
        // PDFTextLine public methods
        //-------------------------------------------------------------------------------------------
        #region Public methods

        /// <summary>
        /// Gets the textual content of the text line.
        /// </summary>
        /// <returns>The textual content of the text line.</returns>
        public override string ToString()
        {
            return text;
        }

        #endregion  // Public methods

        //-------------------------------------------------------------------------------------------
        // PDFTextLine internal methods
        //-------------------------------------------------------------------------------------------
        #region Internal methods


        internal void OpenIcon(double gapThreshold) { BuildText(gapThreshold); }
        /// <summary>
        /// Calculate the line text by discovering the spaces between the text runs based on the 
        /// gap threshold.
        /// </summary>
        /// <param name="gapThreshold">The gap threshold.</param>
        internal void BuildText(double gapThreshold)
        {
            StringBuilder sb = new StringBuilder();
            if (textParts.Count > 0)
                sb.Append(textParts[0].Text);
            for (int i = 1; i < textParts.Count; ++i)
            {
                // A space is inserted when the gap from the previous run's corner 2 to this run's
                // corner 0 exceeds gapThreshold times the font size; with size 10 and threshold
                // 0.3, a 4-unit gap adds a space and a 2-unit gap does not.
                if (Math.Abs(textParts[i].Corners[0].X - textParts[i - 1].Corners[2].X)
                    > textParts[i].TransformedFontSize * gapThreshold)
                {
                    // No extra space is added when the run already starts with one; an empty run
                    // still gets a space.
                    if ((textParts[i].Text.Length == 0) || (textParts[i].Text[0] != ' '))
                        sb.Append(" ");
                }
                sb.Append(textParts[i].Text);
            }
            this.text = sb.ToString();
        }


        #endregion  // Internal methods

    }
}
