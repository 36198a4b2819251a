using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a read-only collection of <see cref="PDFVisualImage"/> objects.
    /// </summary>
    public class PDFVisualImageCollection : ReadOnlyCollection<PDFVisualImage>
    {
        /// <summary>
        /// Internal constructor.
        /// </summary>
        /// <param name="list">The list that is wrapped by this read-only collection.</param>
        internal PDFVisualImageCollection(IList<PDFVisualImage> list)
            : base(list)
        {
        }
    }
}
