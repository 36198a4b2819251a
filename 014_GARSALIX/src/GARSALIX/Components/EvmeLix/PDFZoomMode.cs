/*
 * Zoom modes; Custom is 0, followed by FitWidth, FitHeight and FitVisible.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFZoomMode
    {
        Custom,
        FitWidth,
        FitHeight,
        FitVisible
    }
}
