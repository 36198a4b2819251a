/*
 * An internal flags enum of single bits from 1 to 32, where keywordsID, at zero, means no flag.
 * Its last member is urlLength at 63.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    internal enum EmulatorLayout
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 4,
        previousLock = 8,
        uriSet = 16,
        urlCollection = 32,
        /// <summary>
        /// 63 is 1 + 2 + 4 + 8 + 16 + 32, so urlLength has every other member's bit set together.
        /// </summary>
        urlLength = 63
    }
}
