/*
 * Read-only list of text lines that wraps the given list rather than copying it.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Content
{
    public sealed class PDFTextLineCollection : ReadOnlyCollection<PDFTextLine>
    {
        internal PDFTextLineCollection(IList<PDFTextLine> lines) : base(lines) { }
    }

}
