using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a read-only collection of PDF Text Words.
    /// </summary>
    public sealed class PDFTextWordCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextWord>
    {
        /// <summary>
        /// Wraps the given list without copying it.
        /// </summary>
        internal PDFTextWordCollection(IList<PDFTextWord> list)
            : base(list)
        {
        }
    }
}
