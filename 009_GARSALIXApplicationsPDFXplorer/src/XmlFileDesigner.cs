/*
 * Three values numbered 0 to 2, with ViewStack's names and order.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum XmlFileDesigner
    {
        keywordsID = 0,
        windowAvailable = 1,
        firstCategory = 2,
    }
}
