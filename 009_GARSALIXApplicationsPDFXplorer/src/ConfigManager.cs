/*
 * Three enum members whose values are implicitly 0, 1 and 2.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum ConfigManager
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
