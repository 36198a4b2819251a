/*
 * Internal enum of three members with implicit values 0 to 2.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum ImageTable
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
