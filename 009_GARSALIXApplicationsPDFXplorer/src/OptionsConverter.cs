using System;

namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// keywordsID (0) is the empty set. Only bits 1 and 2 are defined.
    /// </summary>
    [Flags]
    public enum OptionsConverter
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        // The names DeviceSettings uses: no flag, and the highest valid value (both bits).
        NativePdf = keywordsID, PdfAX1b = windowAvailable | firstCategory,
    }
}
