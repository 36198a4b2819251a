using System;

namespace GARSALIX.Applications.PDFXplorer
{
    public partial class TemplateResolver
    {
        /// <summary>
        /// Decodes image data through its filter chain into an image buffer (written from
        /// WindowLoader.SearchFile). What the flags, the number and the two sizes passed by
        /// reference select is in no file, so it throws.
        /// </summary>
        internal static ToolboxDesigner RebuildToolbar(StreamBuffer source, PdfArray filters, PdfArray filterParams, bool firstCategory, bool keepPosition, bool lastHandler, int windowAvailable, ref int previousLock, ref int uriSet)
        {
            throw new NotSupportedException("The image filter chain's settings are in no file.");
        }
    }
}
