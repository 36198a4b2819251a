using GARSALIX.Components.PDF4NET;
using GARSALIX.Components.PDF4NET.Graphics;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents the text extraction options.
    /// </summary>
    public class PDFTextExtractionOptions
    {
        private PDFDisplayRectangle m_region;
        private PDFStandardRectangle m_userSpaceRegion;
        private bool m_includePartialMatches;

        /// <summary>
        /// Initializes a new instance of the <see cref="PDFTextExtractionOptions"/> class.
        /// </summary>
        public PDFTextExtractionOptions()
        {
            // Partial matches are on by default; glyphs that only overlap the extraction bounds
            // are kept unless this is turned off.
            m_includePartialMatches = true;
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="PDFTextExtractionOptions"/> class.
        /// </summary>
        /// <param name="visualExtractionBounds">The visual extraction bounding rectangle in PDFPage.DisplayBounds coordinates space.</param>
        public PDFTextExtractionOptions(PDFDisplayRectangle visualExtractionBounds)
            : this()
        {
            // This rectangle is in page display coordinates; UserSpaceRegion holds the matching
            // area in user space and is set internally.
            m_region = visualExtractionBounds;
        }
        /// <summary>
        /// Gets or sets the visual extraction bounding rectangle.
        /// </summary>
        public PDFDisplayRectangle VisualExtractionBounds
        {
            get { return m_region; }
            set { m_region = value; }
        }
        internal PDFStandardRectangle ResolvePartition { get { return UserSpaceRegion; } set { UserSpaceRegion = value; } }
        internal PDFStandardRectangle UserSpaceRegion
        {
            get { return m_userSpaceRegion; }
            set { m_userSpaceRegion = value; }
        }
        /// <summary>
        /// Gets or sets a value indicating whether to include glyphs that only partially match.
        /// </summary>
        public bool IncludePartialMatches
        {
            get { return m_includePartialMatches; }
            set { m_includePartialMatches = value; }
        }
    }
}
