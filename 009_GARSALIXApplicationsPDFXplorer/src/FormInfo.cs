/*
 * Explicitly numbered enum, consecutive from 0 to 6 and then 12, 16, 17, 19, 22, 23 and 24.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum FormInfo
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 5,
        urlCollection = 6,
        /// <summary>
        /// From here the values have gaps. Casting a missing number, such as 7, to FormInfo gives
        /// an unnamed value.
        /// </summary>
        urlLength = 12,
        firstPropStore = 16,
        linePosition = 17,
        managerCache = 19,
        activeWrapper = 22,
        nextUrl = 23,
        activePropStore = 24
    }
}
