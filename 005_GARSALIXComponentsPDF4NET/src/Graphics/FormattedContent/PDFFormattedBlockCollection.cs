using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Graphics.FormattedContent
{
    /// <summary>
    /// Collection of <see cref="PDFFormattedBlock"/> items.
    /// </summary>
    public class PDFFormattedBlockCollection : Collection<PDFFormattedBlock>
    {
        /// <summary>
        /// The constructor is internal, so only this library can create instances.
        /// </summary>
        internal PDFFormattedBlockCollection()
        {
        }
    }
}
