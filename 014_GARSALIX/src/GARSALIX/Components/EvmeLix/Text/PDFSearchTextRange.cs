/*
 * Search range choices: CurrentPage 0 or VisiblePages 1.
 */
namespace GARSALIX.Components.EvmeLix.Text
{
    public enum PDFSearchTextRange
    {
        CurrentPage,
        VisiblePages
    }
}
