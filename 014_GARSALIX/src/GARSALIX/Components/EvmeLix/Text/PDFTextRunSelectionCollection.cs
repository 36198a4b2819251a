/*
 * A read-only list of text run selections, built only inside the assembly. ReadOnlyCollection
 * wraps the given list without copying it, so later changes to that list show through.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.EvmeLix.Text
{
    public class PDFTextRunSelectionCollection : ReadOnlyCollection<PDFTextRunSelection>
    {
        internal PDFTextRunSelectionCollection(IList<PDFTextRunSelection> list)
            : base(list)
        {
        }
    }
}
