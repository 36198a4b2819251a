/*
 * Eight public enum members with implicit values 0 (keywordsID) through 7 (urlLength).
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum FunctionLayout
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength
    }
}
