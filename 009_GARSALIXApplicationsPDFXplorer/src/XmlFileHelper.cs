/*
 * Internal enum of five values, keywordsID through previousLock, numbered 0 to 4.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum XmlFileHelper
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
        lastHandler = 3,
        previousLock = 4,
    }
}
