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
                // The box encloses every corner of every run; an empty run list throws.
                PDFPoint p0 = textRuns[0].Corners[0];
                double x_min = p0.X;
                double y_min = p0.Y;
                double x_max = p0.X;
                double y_max = p0.Y;
                for (int i = 0; i < textRuns.Count; i++)
                {
                    for (int j = 0; j < 4; j++)
                    {
                        PDFPoint p = textRuns[i].Corners[j];
                        x_min = Math.Min(x_min, p.X);
                        y_min = Math.Min(y_min, p.Y);
                        x_max = Math.Max(x_max, p.X);
                        y_max = Math.Max(y_max, p.Y);
                    }
                }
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
