/*
 * Ten enum members are numbered explicitly from -2 up to linePosition at 7.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum ConfigSet
    {
        /// <summary>
        /// Numbering begins at -2, which makes firstCategory 0 and so the default of an unset
        /// field.
        /// </summary>
        keywordsID = -2,
        windowAvailable = -1,
        firstCategory = 0,
        lastHandler = 1,
        previousLock = 2,
        uriSet = 3,
        urlCollection = 4,
        urlLength = 5,
        firstPropStore = 6,
        linePosition = 7
    }
}
