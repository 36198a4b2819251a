/*
 * Check box symbol styles; Custom is 0, so a zero value selects Custom.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
    public enum PDFCheckSymbolStyle
    {
        Custom,
        Check,
        Circle,
        Cross,
        Cross2,
        Cross3,
        Dash,
        Diamond,
        Square,
        Star
    }
}
