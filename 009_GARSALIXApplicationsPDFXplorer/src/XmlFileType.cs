namespace GARSALIX.Applications.PDFXplorer
{
    /// <summary>
    /// Values run contiguously from 0 to 28, so a value can index an array of 29 entries.
    /// </summary>
    public enum XmlFileType
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 5,
        urlCollection = 6,
        urlLength = 7,
        firstPropStore = 8,
        linePosition = 9,
        managerCache = 10,
        activeWrapper = 11,
        nextUrl = 12,
        activePropStore = 13,
        rootVariable = 14,
        versionMap = 15,
        pathCollection = 16,
        reasonList = 17,
        logCount = 18,
        nodeInitialized = 19,
        firstValues = 20,
        categoryCount = 21,
        cancelAvailable = 22,
        windowMap = 23,
        rootReason = 24,
        wrapperInitialized = 25,
        lineID = 26,
        keywordsList = 27,
        /// <summary>
        /// Highest value. Code that sizes arrays or checks ranges from this enum must change if a
        /// member is added after it.
        /// </summary>
        captionPosition = 28,
    }
}
