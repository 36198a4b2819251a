/*
 * An internal flags enum of four single bits, 1 to 8, so any combination lies between 0 and 15.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    internal enum PackageStream
    {
        keywordsID = 1,
        windowAvailable = 2,
        firstCategory = 4,
        lastHandler = 8
    }
}
