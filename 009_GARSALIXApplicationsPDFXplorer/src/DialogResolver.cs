/*
 * A flags enum with two bits, 1 and 2, which combine to 3. No member is named for zero.
 */
using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    public enum DialogResolver
    {
        keywordsID = 1,
        windowAvailable = 2
    }
}
