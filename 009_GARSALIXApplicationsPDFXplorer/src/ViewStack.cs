/*
 * Three values, keywordsID through firstCategory, numbered 0 to 2.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum ViewStack
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
    }
}
