/*
 * Push button highlight modes, from None at 0 to Push at 3.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
    public enum PDFPushButtonHighlightMode
    {
        None,
        Invert,
        Outline,
        Push
    }
}
