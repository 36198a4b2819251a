/*
 * A sign-valued direction: TopToBottom is -1 and BottomToTop is +1; 0 has no name.
 */
namespace GARSALIX.Components.EvmeLix.Graphics
{
    public enum PDFYAxisDirection
    {
        TopToBottom = -1,
        BottomToTop = 1
    }
}
