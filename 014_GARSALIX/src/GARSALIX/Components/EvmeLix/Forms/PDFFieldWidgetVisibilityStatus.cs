/*
 * The values are bit combinations: 6 is 4|2 and 36 is 4|32, while VisibleNonPrintable is 0.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
    public enum PDFFieldWidgetVisibilityStatus
    {
        Visible = 4,
        Hidden = 6,
        VisibleNonPrintable = 0,
        HiddenPrintable = 36
    }
}
