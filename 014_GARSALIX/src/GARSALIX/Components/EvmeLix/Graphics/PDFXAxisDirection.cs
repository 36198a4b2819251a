/*
 * An axis direction stored as a sign: LeftToRight is +1 and RightToLeft is -1; 0 has no name.
 */
namespace GARSALIX.Components.EvmeLix.Graphics
{
    public enum PDFXAxisDirection
    {
        LeftToRight = 1,
        RightToLeft = -1
    }
}
