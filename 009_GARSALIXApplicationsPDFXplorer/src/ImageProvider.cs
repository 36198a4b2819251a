/*
 * The two members are 1 and 3, and no member is zero. So default(ImageProvider) is an unnamed
 * value.
 */
namespace GARSALIX.Applications.PDFXplorer
{
    public enum ImageProvider
    {
        keywordsID = 1,
        windowAvailable = 3
    }
}
