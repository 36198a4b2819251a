#region Using Directives
using System;
using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

#endregion

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a result object encapsulating the PDFTextRun objects that has been found 
    /// in the text searching.
    /// </summary>
    public class PDFTextSearchResult
    {
        //-------------------------------------------------------------------------------------------
        // PDFTextSearchResult private vars
        //-------------------------------------------------------------------------------------------
        #region Private vars

        private string text;
        private PDFTextRunCollection textRuns;

        #endregion  // Private vars

        //-------------------------------------------------------------------------------------------
        // PDFTextSearchResult internal constructor
        //-------------------------------------------------------------------------------------------
        #region PDFTextSearchResult internal constructor

        internal PDFTextSearchResult(string text)
        {
            this.text = text;
        }

        #endregion  // PDFTextSearchResult internal constructor

        //-------------------------------------------------------------------------------------------
        // PDFTextSearchResult public properties
        //-------------------------------------------------------------------------------------------
        #region Public properties

        /// <summary>
        /// Gets the textual content that matches the text query.
        /// </summary>
        public string Text
        {
            get { return text; }
        }
        /// <summary>
        /// Gets a read-only collection of the text runs that contain the matching results.
        /// </summary>
        public PDFTextRunCollection TextRuns
        {
            get { return textRuns; }
            internal set { textRuns = value; }
        }
        /// <summary>
        /// Gets the display bounding rectangle of the search result.
        /// </summary>
        public PDFDisplayRectangle DisplayBounds
        {
            get
            {
                // Only the first run's leading corners and the last run's trailing corners are
                // used, so a hit spread over several lines can produce a box that misses the
                // middle runs; an empty run list throws.
                PDFPoint p0 = textRuns[0].Corners[0];
                PDFPoint p1 = textRuns[0].Corners[3];
                PDFPoint p2 = textRuns[textRuns.Count-1].Corners[1];
                PDFPoint p3 = textRuns[textRuns.Count-1].Corners[2];
                double x_min = Math.Min(Math.Min(p0.X, p2.X), Math.Min(p3.X, p1.X));
                double y_min = Math.Min(Math.Min(p0.Y, p2.Y), Math.Min(p3.Y, p1.Y));
                double x_max = Math.Max(Math.Max(p0.X, p2.X), Math.Max(p3.X, p1.X));
                double y_max = Math.Max(Math.Max(p0.Y, p2.Y), Math.Max(p3.Y, p1.Y));
                return new PDFDisplayRectangle(x_min, y_min, x_max - x_min, y_max - y_min);
            }
        }

        #endregion  // Public properties

        //-------------------------------------------------------------------------------------------
        // PDFTextSearchResult public methods
        //-------------------------------------------------------------------------------------------
        #region Public methods

        /// <summary>
        /// Returns the text that matches the search query.
        /// </summary>
        /// <returns>The text that match with the query.</returns>
        public override string ToString()
        {
            return text;
        }

        #endregion  // Public methods
    }
}
