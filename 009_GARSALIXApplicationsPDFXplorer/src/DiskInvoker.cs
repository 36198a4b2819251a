/*
 * Four public enum members with implicit values 0 through 3.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum DiskInvoker
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler
    }
}
