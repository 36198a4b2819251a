/*
 * Read-only list of words that wraps the given list rather than copying it.
 */
using System.Collections.Generic;

using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Content
{
    public sealed class PDFTextWordCollection : ReadOnlyCollection<PDFTextWord>
    {
        internal PDFTextWordCollection(IList<PDFTextWord> list) : base(list) { }
    }

}
