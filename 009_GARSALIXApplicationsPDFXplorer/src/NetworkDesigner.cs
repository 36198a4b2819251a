/*
 * Internal enum numbered 0 to 6 and then 16 to 21, so no member has a value from 7 to 15.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum NetworkDesigner
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 5,
        urlCollection = 6,
        /// <summary>
        /// The values jump from 6 to 16 at this member. Casting a value in between gives an unnamed
        /// NetworkDesigner.
        /// </summary>
        urlLength = 16,
        firstPropStore = 17,
        linePosition = 18,
        managerCache = 19,
        activeWrapper = 20,
        nextUrl = 21
    }
}
