/*
 * Page modes, from UseNone at 0 to UseAttachments at 5.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFPageMode
    {
        UseNone,
        UseOutlines,
        UseThumbs,
        FullScreen,
        UseOC,
        UseAttachments
    }
}
