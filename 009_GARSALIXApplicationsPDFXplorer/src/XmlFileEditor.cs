/*
 * Internal enum of values 0 to 4, opening with ViewStack's three names.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum XmlFileEditor
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
        uriSet = 4,
    }
}
