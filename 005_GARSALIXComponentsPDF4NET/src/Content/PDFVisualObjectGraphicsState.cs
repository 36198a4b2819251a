namespace GARSALIX.Components.PDF4NET.Content
{
    using GARSALIX.Components.PDF4NET.Content;


    /// <summary>
    /// Represents the PDF visual object graphics state.
    /// </summary>
    public class PDFVisualObjectGraphicsState
    {
        /// <summary>
        /// The alphas, clipping path and icon name are set only through internal setters, so
        /// callers outside the assembly see them as read-only.
        /// </summary>
        private double fillAlpha;
        private double strokeAlpha;
        private PDFPathVisualObject clippingPath;
        private string iconFont;
        #region PDFVisualObjectGraphicsState constructors.

        /// <summary>
        /// Creates a new instance of the PDFVisualObjectGraphicsState class.
        /// </summary>
        internal PDFVisualObjectGraphicsState()
        {
        }
        #endregion

        #region PDFVisualObjectGraphicsState public/internal properties.

        /// <summary>
        /// Gets the transparency value when drawing a visual object.
        /// </summary>
        public double FillAlpha
        {
            get { return this.fillAlpha; }
            internal set { this.fillAlpha = value; }
        }

        /// <summary>
        /// Gets the transparency value when drawing lines and curves.
        /// </summary>
        public double StrokeAlpha
        {
            get { return this.strokeAlpha; }
            internal set { this.strokeAlpha = value; }
        }

        /// <summary>
        /// Gets the clipping region.
        /// </summary>
        public PDFPathVisualObject ClippingPath
        {
            get { return this.clippingPath; }
            internal set { this.clippingPath = value; }
        }

        /// <summary>
        /// Backed by the iconFont field; the property and field names differ, so search for both
        /// when changing it.
        /// </summary>
        internal string OpenIcon
        {
            get { return this.iconFont; }
            set { this.iconFont = value; }
        }
        #endregion
    }
} // End GARSALIX.Components.PDF4NET.Content
