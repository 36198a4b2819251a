/*
 * Form data formats: FDF 0, XFDF 1 and XML 2.
 */
namespace GARSALIX.Components.EvmeLix.Forms
{
    public enum PDFFormDataFormat
    {
        FDF,
        XFDF,
        XML
    }
}
