/*
 * Holds five shared PDFCosName values, each created once from a fixed name string as a PcitureSet,
 * in static fields that other code in the assembly can read.
 */
using System;
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.NetStandard {
    internal class ProcessService {

        public ProcessService() { }

        internal static PDFCosName activeManager = new PcitureSet("/PDF4NET:StructureElements");
        internal static PDFCosName parentSyncObject = new PcitureSet("/PDF4NET:Type");
        internal static PDFCosName currentHandler = new PcitureSet("/PDF4NET:TrueTypeParser");
        internal static PDFCosName variableInstance = new PcitureSet("/AnnotationsLayer");
        internal static PDFCosName parentUri = new PcitureSet("/FormFieldsLayer");
    }
}
