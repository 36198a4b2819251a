/*
 * Annotation border styles; Solid is 0, so a zero value means Solid.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFBorderStyle
    {
        Solid,
        Dashed,
        Beveled,
        Inset,
        Underline
    }
}
