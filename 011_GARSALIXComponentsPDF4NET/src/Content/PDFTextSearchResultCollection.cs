/*
 * Read-only list of search results that wraps the given list rather than copying it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Content
{
    public sealed class PDFTextSearchResultCollection : ReadOnlyCollection<PDFTextSearchResult>
    {
        internal PDFTextSearchResultCollection(IList<PDFTextSearchResult> list) : base(list) { }
    }
}
