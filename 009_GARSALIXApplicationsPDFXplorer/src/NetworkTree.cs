/*
 * Six public enum members numbered implicitly from 0 to 5.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum NetworkTree
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet
    }
}
