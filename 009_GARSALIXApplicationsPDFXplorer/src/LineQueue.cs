/*
 * A flags enum in which keywordsID, at zero, means no flag, and the other six members are single
 * bits from 1 to 32.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    public enum LineQueue
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 4,
        previousLock = 8,
        uriSet = 16,
        urlCollection = 32
    }
}
