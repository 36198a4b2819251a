/*
 * Five public enum members numbered implicitly from 0 to 4.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum NetworkInvoker
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock
    }
}
