using System.Collections.Generic;
using System.Collections.ObjectModel;
using GARSALIX.Components.PDF4NET;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Provides a read-only collection of visual images.
    /// </summary>
    public class PDFVisualImageCollection : ReadOnlyCollection<PDFVisualImage>
    {
        /// <summary>
        /// Creates the visual image collection based on the given list of 
        /// PDFVisualImage objects.
        /// </summary>
        /// <param name="images">The images to wrap.</param>
        internal PDFVisualImageCollection(IList<PDFVisualImage> images)
            : base(images)
        {
        }
    }
}
