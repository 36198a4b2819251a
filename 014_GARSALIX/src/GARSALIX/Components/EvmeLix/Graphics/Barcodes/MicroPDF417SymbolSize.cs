/*
 * Auto is -1, so a zero value is Size11x1. The sizes are grouped by the number after the x: those
 * ending in 1 take 0 to 5, in 2 take 6 to 12, in 3 take 13 to 22, and in 4 take 23 to 33.
 */
namespace GARSALIX.Components.EvmeLix.Graphics.Barcodes
{
    public enum MicroPDF417SymbolSize
    {
        Auto = -1,
        Size11x1,
        Size14x1,
        Size17x1,
        Size20x1,
        Size24x1,
        Size28x1,
        Size8x2,
        Size11x2,
        Size14x2,
        Size17x2,
        Size20x2,
        Size23x2,
        Size26x2,
        Size6x3,
        Size8x3,
        Size10x3,
        Size12x3,
        Size15x3,
        Size20x3,
        Size26x3,
        Size32x3,
        Size38x3,
        Size44x3,
        Size4x4,
        Size6x4,
        Size8x4,
        Size10x4,
        Size12x4,
        Size15x4,
        Size20x4,
        Size26x4,
        Size32x4,
        Size38x4,
        Size44x4
    }
}
