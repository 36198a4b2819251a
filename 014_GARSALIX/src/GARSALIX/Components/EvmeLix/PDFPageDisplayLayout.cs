/*
 * The same layouts as PDFPageLayout plus DocumentDefault at 0, so each shared name is one higher
 * here.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFPageDisplayLayout
    {
        DocumentDefault,
        SinglePage,
        OneColumn,
        TwoColumnLeft,
        TwoColumnRight,
        TwoPageLeft,
        TwoPageRight
    }
}
