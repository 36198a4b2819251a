/*
 * Rendering error codes CmykJpeg 1, Jpeg2000 2, JBig2 3 and ContentStreamError 999; 0 has no name.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFPageRenderingError
    {
        CmykJpeg = 1,
        Jpeg2000,
        JBig2,
        ContentStreamError = 999
    }
}
