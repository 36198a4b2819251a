/*
 * Highlight 0, Underline 1, Squiggly 2 and StrikeOut 3. Squiggly comes before StrikeOut here but
 * after it in PDFAnnotationType, so no fixed offset maps one enum to the other.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFTextMarkupType
    {
        Highlight,
        Underline,
        Squiggly,
        StrikeOut
    }
}
