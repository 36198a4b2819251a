/*
 * Four public enum members with implicit values 0 to 3.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum FunctionSite
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler
    }
}
