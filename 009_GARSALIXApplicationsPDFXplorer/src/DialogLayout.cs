/*
 * Internal enum in which previousLock and uriSet share the value 4, so the two compare equal.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum DialogLayout
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 4
    }
}
