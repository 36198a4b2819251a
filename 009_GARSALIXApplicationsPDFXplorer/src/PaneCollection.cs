/*
 * Ten public enum members numbered implicitly from 0 (keywordsID) to 9 (linePosition).
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum PaneCollection
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock,
        uriSet,
        urlCollection,
        urlLength,
        firstPropStore,
        linePosition
    }
}
