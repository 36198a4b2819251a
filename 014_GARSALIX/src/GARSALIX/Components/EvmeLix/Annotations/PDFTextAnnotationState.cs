/*
 * Marking and review states; NoState is 0 and a separate None is 7.
 */
namespace GARSALIX.Components.EvmeLix.Annotations
{
    public enum PDFTextAnnotationState
    {
        NoState,
        Marked,
        Unmarked,
        Accepted,
        Rejected,
        Cancelled,
        Completed,
        None
    }
}
