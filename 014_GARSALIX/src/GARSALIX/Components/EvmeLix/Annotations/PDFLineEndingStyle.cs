/*
 * Line ending shapes; Square is 0 and None is 5, so a zero value means Square, not None.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFLineEndingStyle
    {
        Square,
        Circle,
        Diamond,
        OpenArrow,
        ClosedArrow,
        None
    }
}
