/*
 * Formats for submitted data: HTML 0, FDF 1, XFDF 2 and PDF 3.
 */
namespace GARSALIX.Components.EvmeLix.Actions
{
    public enum PDFSubmitDataFormat
    {
        HTML,
        FDF,
        XFDF,
        PDF
    }
}
