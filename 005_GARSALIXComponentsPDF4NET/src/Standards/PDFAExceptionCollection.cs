/*
 * Read-only view over a list of PDF/A exceptions; only code in this assembly can create one.
 */
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace GARSALIX.Components.PDF4NET.Standards {
    public class PDFAExceptionCollection : ReadOnlyCollection<PDFAException> {

        internal PDFAExceptionCollection(List<PDFAException> exceptions) : base(exceptions) {
        }
    }
}
