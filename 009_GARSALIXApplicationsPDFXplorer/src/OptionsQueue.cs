/*
 * Three public enum members numbered implicitly 0, 1 and 2.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum OptionsQueue
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
