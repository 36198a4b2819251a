/*
 * Seven public enum members numbered implicitly from 0 (keywordsID) to 6 (urlCollection).
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum DatabaseConverter
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection
    }
}
