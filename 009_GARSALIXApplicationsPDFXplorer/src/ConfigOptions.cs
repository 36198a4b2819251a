/*
 * Internal three-member enum with values 0 to 2, usable only inside this assembly.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    internal enum ConfigOptions
    {
        keywordsID,
        windowAvailable,
        firstCategory
    }
}
