using System;

namespace GARSALIX.Applications.PDFXplorer
{
    [Flags]
    internal enum GroupDictionary
    {
        /// <summary>
        /// The enum is marked Flags, yet its values run 0 to 6 instead of powers of two. So
        /// lastHandler (3) equals windowAvailable | firstCategory.
        /// </summary>
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 5,
        urlCollection = 6
    }
}
