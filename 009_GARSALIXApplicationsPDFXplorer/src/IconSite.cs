/*
 * Explicitly numbered enum with two consecutive runs. keywordsID to activePropStore take 0 through
 * 13, and rootVariable to queryDisposed take 100 through 131.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum IconSite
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
        /// <summary>
        /// The numbering jumps from 13 to 100 here, so no member has a value from 14 to 99. Casting
        /// such a value to IconSite yields an unnamed one.
        /// </summary>
        rootVariable = 100,
        versionMap = 101,
        pathCollection = 102,
        reasonList = 103,
        logCount = 104,
        nodeInitialized = 105,
        firstValues = 106,
        categoryCount = 107,
        cancelAvailable = 108,
        windowMap = 109,
        rootReason = 110,
        wrapperInitialized = 111,
        lineID = 112,
        keywordsList = 113,
        captionPosition = 114,
        propStoreInitialized = 115,
        dataMap = 116,
        activeLog = 117,
        handlerEnabled = 118,
        address = 119,
        captionCache = 120,
        nodeHeader = 121,
        lineCache = 122,
        nextCancel = 123,
        colorHeader = 124,
        idLength = 125,
        dataInitialized = 126,
        childLog = 127,
        keywordsDisposed = 128,
        containerToken = 129,
        lastOptions = 130,
        /// <summary>
        /// queryDisposed, at 131, ends the consecutive run begun at 100.
        /// </summary>
        queryDisposed = 131,
        // Names that callers use (CollectionClasses, QueryProvider); no file shows which kind each one is, so each matches no other member.
        Root = 132,
        HandlerToggle = 133,
    }
}
