/*
 * Five enum members take the implicit values 0 through 4, in declaration order.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum ConditionScope
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler,
        previousLock
    }
}
