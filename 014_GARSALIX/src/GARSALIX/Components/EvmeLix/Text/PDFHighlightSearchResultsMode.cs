/*
 * Two modes, SingleResult 0 and AllResults 1.
 */
namespace GARSALIX.Components.EvmeLix.Text
{
    public enum PDFHighlightSearchResultsMode
    {
        SingleResult,
        AllResults
    }
}
