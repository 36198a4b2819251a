/*
 * Each value equals its rotation in degrees.
 */
namespace GARSALIX.Components.EvmeLix
{
    public enum PDFPageRotation
    {
        Rotate0Degrees = 0,
        Rotate90Degrees = 90,
        Rotate180Degrees = 180,
        Rotate270Degrees = 270
    }
}
