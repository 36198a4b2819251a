/*
 * Horizontal text alignment: Left 0, Center 1 and Right 2.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
    public enum PDFFieldTextAlign
    {
        Left,
        Center,
        Right
    }
}
