/*
 * Page layouts numbered 0 to 5, starting with SinglePage.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFPageLayout
    {
        SinglePage,
        OneColumn,
        TwoColumnLeft,
        TwoColumnRight,
        TwoPageLeft,
        TwoPageRight
    }
}
