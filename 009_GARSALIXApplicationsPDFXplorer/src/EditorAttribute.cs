/*
 * A flags enum of single bits from 1 to 16. Its last member, urlCollection, is 31, which is all
 * five of those bits combined.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    public enum EditorAttribute
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 4,
        previousLock = 8,
        uriSet = 16,
        urlCollection = 31
    }
}
