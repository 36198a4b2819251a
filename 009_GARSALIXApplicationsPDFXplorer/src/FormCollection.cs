/*
 * Internal enum of five members numbered implicitly from 0 to 4.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum FormCollection
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock
    }
}
