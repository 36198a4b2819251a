using System.Collections.Generic;

namespace GARSALIX.Components.PDF4NET.Content
{
    /// <summary>
    /// Represents a read-only collection of PDF Text Runs.
    /// </summary>
    public sealed class PDFTextRunCollection : System.Collections.ObjectModel.ReadOnlyCollection<PDFTextRun>
    {
        /// <summary>
        /// Wraps the given list without copying it, so later changes to that list show through this
        /// collection.
        /// </summary>
        internal PDFTextRunCollection(IList<PDFTextRun> list)
            : base(list)
        {
        }
    }
}
