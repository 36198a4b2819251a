/*
 * Internal enum of four members with implicit values 0 to 3.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum MenuSerializer
    {
        keywordsID,
        windowAvailable,
        firstCategory,
        lastHandler
    }
}
