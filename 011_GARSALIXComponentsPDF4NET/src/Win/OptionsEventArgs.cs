/*
 * Holds six static PDFCosName instances, created once when the class is first used, so callers
 * share the same name objects instead of building new ones.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class OptionsEventArgs
    {
        internal static PDFCosName lastHandler = new PDFCosName("CCOptionsData");
        internal static PDFCosName managerMap = new PDFCosName("ECOptionsEncryption");
        internal static PDFCosName messageCount = new PDFCosName("MCOptionsData");
        internal static PDFCosName managerPosition = new PDFCosName("OCOptionsEncryption");
        internal static PDFCosName activeWindow = new PDFCosName("ICOptionsData");
        internal static PDFCosName urlDisposed = new PDFCosName("NCOptionsEncryption");
    }
}
