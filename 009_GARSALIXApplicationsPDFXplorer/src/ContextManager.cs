/*
 * Internal enum of eleven members with values 0 through 10 in declaration order. A cast from any
 * other integer still compiles, and it yields an unnamed value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum ContextManager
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
        linePosition,
        managerCache
    }
}
