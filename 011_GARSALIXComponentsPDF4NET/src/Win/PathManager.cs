/*
 * Holds five PDFCosName objects for the font dictionary keys Widths, FontBBox, FirstChar, LastChar
 * and Differences, each created once in a static field. Go by each string, since the field names
 * differ from it.
 */
using GARSALIX.Components.PDF4NET.Core.Cos;

namespace GARSALIX.Components.PDF4NET.Win
{
    internal class PathManager
    {
        public PathManager()
        {
        }

        internal static PDFCosName pathDisposed = new PDFCosName("Widths");

        internal static PDFCosName dataHeader = new PDFCosName("FontBBox");

        internal static PDFCosName uriHeader = new PDFCosName("FirstChar");

        internal static PDFCosName fontEnabled = new PDFCosName("LastChar");

        internal static PDFCosName childWrapper = new PDFCosName("Differences");
    }
}
