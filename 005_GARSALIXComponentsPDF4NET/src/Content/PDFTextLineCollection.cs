using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a read-only collection of PDF text lines.
    /// </summary>
    public sealed class PDFTextLineCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextLine>
    {
        /// <summary>
        /// Wraps the given list without copying it.
        /// </summary>
        internal PDFTextLineCollection(IList<PDFTextLine> list)
            : base(list)
        {
        }
    }
}
