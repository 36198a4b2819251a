/*
 * Eight line directions: the four diagonals take 0 to 3, and the horizontal and vertical
 * directions take 4 to 7.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFLineDirection
    {
        TopLeftToBottomRight,
        BottomLeftToTopRight,
        TopRightToBottomLeft,
        BottomRightToTopLeft,
        LeftToRight,
        RightToLeft,
        TopToBottom,
        BottomToTop
    }
}
