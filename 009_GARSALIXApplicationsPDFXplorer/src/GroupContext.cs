/*
 * Internal enum in which several names share a value: 0, 1, 6 and 9 each have two names. That
 * leaves fourteen names across ten distinct values, 0 through 9.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum GroupContext
    {
        keywordsID = 0,
        windowAvailable = 0,
        firstCategory = 1,
        lastHandler = 1,
        previousLock = 2,
        uriSet = 3,
        urlCollection = 4,
        urlLength = 5,
        firstPropStore = 6,
        linePosition = 6,
        managerCache = 7,
        activeWrapper = 8,
        nextUrl = 9,
        activePropStore = 9
    }
}
