/*
 * Single-member enum; keywordsID is 0 and is therefore the default value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum NetworkContext
    {
        keywordsID
    }
}
