/*
 * Only two modes, None 0 and RectangularProgressBar 2; 1 has no name.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFRenderingProgressDisplayMode
    {
        None = 0,
        RectangularProgressBar = 2
    }
}
