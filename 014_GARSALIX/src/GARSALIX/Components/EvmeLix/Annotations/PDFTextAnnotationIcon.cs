/*
 * Sixteen icons numbered 0 to 15; Comment is 0 and Custom is last, at 15.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFTextAnnotationIcon
    {
        Comment,
        Check,
        Circle,
        Cross,
        Help,
        Insert,
        Key,
        NewParagraph,
        Note,
        Paragraph,
        RightArrow,
        RightPointer,
        Star,
        UpArrow,
        UpLeftArrow,
        Custom
    }
}
