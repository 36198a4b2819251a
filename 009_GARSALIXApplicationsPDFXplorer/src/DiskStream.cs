/*
 * A flags enum with single bits from 1 to 16, plus uriSet. At 65280 (0xFF00), uriSet covers bits 8
 * through 15 at once.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    public enum DiskStream
    {
        keywordsID = 1,
        windowAvailable = 2,
        firstCategory = 4,
        lastHandler = 8,
        previousLock = 16,
        uriSet = 65280
    }
}
