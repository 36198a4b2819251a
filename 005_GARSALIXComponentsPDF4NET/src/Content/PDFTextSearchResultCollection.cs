using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a read-only collection of PDF Text Search Results.
    /// </summary>
    public sealed class PDFTextSearchResultCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextSearchResult>
    {
        /// <summary>
        /// Wraps the given list without copying it.
        /// </summary>
        internal PDFTextSearchResultCollection(IList<PDFTextSearchResult> list)
            : base(list)
        {
        }
    }
}
