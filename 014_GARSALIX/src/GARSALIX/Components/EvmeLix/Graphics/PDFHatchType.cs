/*
 * Hatch patterns; None is -1, and Horizontal 0 through DiagonalCross 5 are declared out of numeric
 * order.
 */
namespace GARSALIX.Components.EvmeLix.Graphics
{
    public enum PDFHatchType
    {
        None = -1,
        BackwardDiagonal = 3,
        ForwardDiagonal = 2,
        Cross = 4,
        DiagonalCross = 5,
        Horizontal = 0,
        Vertical = 1
    }
}
