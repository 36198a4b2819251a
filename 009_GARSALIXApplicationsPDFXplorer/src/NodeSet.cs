/*
 * Internal enum with the sparse values 5, 7, 9, 10 and 12. No member is zero, so the type's
 * default value is unnamed.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum NodeSet
    {
        keywordsID = 5,
        windowAvailable = 7,
        firstCategory = 9,
        lastHandler = 10,
        previousLock = 12
    }
}
