/*
 * Thirty-one explicitly numbered enum members run in steps of one from -1 up to dataMap at 29.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum ConfigList
    {
        /// <summary>
        /// The list starts at -1 so that windowAvailable is 0. That makes windowAvailable the value
        /// of any ConfigList field left unassigned, because default(ConfigList) is zero.
        /// </summary>
        keywordsID = -1,
        windowAvailable = 0,
        firstCategory = 1,
        lastHandler = 2,
        previousLock = 3,
        uriSet = 4,
        urlCollection = 5,
        urlLength = 6,
        firstPropStore = 7,
        linePosition = 8,
        managerCache = 9,
        activeWrapper = 10,
        nextUrl = 11,
        activePropStore = 12,
        rootVariable = 13,
        versionMap = 14,
        pathCollection = 15,
        reasonList = 16,
        logCount = 17,
        nodeInitialized = 18,
        firstValues = 19,
        categoryCount = 20,
        cancelAvailable = 21,
        windowMap = 22,
        rootReason = 23,
        wrapperInitialized = 24,
        lineID = 25,
        keywordsList = 26,
        captionPosition = 27,
        propStoreInitialized = 28,
        dataMap = 29
    }
}
